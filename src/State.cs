/// <summary>
/// Names two states, Ground and Air, as a serializable enum.
/// </summary>
[System.Serializable]
public enum State {
	Ground,
	Air
}

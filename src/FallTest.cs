/// <summary>
/// Moves this object down its own up axis at 5 units per second.
/// </summary>
[System.Serializable]
public class FallTest : UnityEngine.MonoBehaviour {
	
	public void  Update () {
		this.transform.position = this.transform.position + this.transform.up * -5.0f * UnityEngine.Time.deltaTime;
	}
	public void  Main () {
	}
}

/// <summary>
/// A component whose per-frame update does no work.
/// </summary>
[System.Serializable]
public class ShipManager : UnityEngine.MonoBehaviour {
	
	

	public void  Update () {
		
	}
	public void  Main () {
	}
}

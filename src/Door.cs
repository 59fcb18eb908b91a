/// <summary>
/// Loads the level named by dir when any collider enters this object's trigger.
/// </summary>
[System.Serializable]
public class Door : UnityEngine.MonoBehaviour {
	public string dir;

	public void  OnTriggerEnter ( UnityEngine.Collider col  ){
		UnityEngine.Debug.Log ("Blar");
		UnityEngine.Application.LoadLevel(dir);
	}
	
	public void  Main () {
	}
}

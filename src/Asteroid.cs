/// <summary>
/// Logs each frame how far this object is from the ship, and draws both positions as black labels
/// while debugOutput is true.
/// </summary>
[System.Serializable]
public class Asteroid : UnityEngine.MonoBehaviour {
	public UnityEngine.Vector3 aVelocity = new UnityEngine.Vector3();
	public UnityEngine.GameObject ship;
	public UnityEngine.Vector3 shipPos = new UnityEngine.Vector3();
	public float bigExplode = 0.2f;
	public bool debugOutput = true;

	public void  Start () {
		shipPos = ship.transform.position;
	}
	
	
	
	public void  Update () {
		UnityEngine.Debug.Log (this.transform.position);
		UnityEngine.Debug.Log (ship.transform.position);
		
		// shipPos is set once in Start, so this measures from where the ship started, not where it
		// is now.
		float dist = UnityEngine.Vector3.Distance(shipPos,this.transform.position);
		
		UnityEngine.Debug.Log (dist);
		
		if(dist < bigExplode){
		}
	}
	
	public void  OnGUI () {
		if (!debugOutput)
			return;
			
		UnityEngine.GUI.color = UnityEngine.Color.black;
		UnityEngine.GUILayout.Label ("Ship Position = " + ship.transform.position);
		UnityEngine.GUILayout.Label ("Asteroid Position = " + this.transform.position);
	}
	
	public void  Main () {
	}
}

/// <summary>
/// Each frame moves this object to the followed transform's position, shifted camDist along z.
/// </summary>
[System.Serializable]
public class CameraTemp : UnityEngine.MonoBehaviour {
	public float camDist = -20.0f;
	public UnityEngine.Transform follow;

	

	public void  Update () {
		UnityEngine.Vector3 pos = follow.transform.position + new UnityEngine.Vector3(0,0,camDist);
		this.transform.position = pos;
	}
	public void  Main () {
	}
}

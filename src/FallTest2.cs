/// <summary>
/// Moves this object at 5 units per second against the cube's up axis, not its own.
/// </summary>
[System.Serializable]
public class FallTest2 : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject cube;
	
	

	public void  Update () {
		this.transform.position = this.transform.position + cube.transform.up * -5.0f * UnityEngine.Time.deltaTime;
	}
	public void  Main () {
	}
}

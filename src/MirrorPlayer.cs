[System.Serializable]
public class MirrorPlayer : UnityEngine.MonoBehaviour {
	public float gravity = -9.8f;
	public float speed;
	private UnityEngine.Vector3 currentPos = new UnityEngine.Vector3(0, 0, 0);
	private UnityEngine.Vector3 newPos = new UnityEngine.Vector3(0, 0, 0);
	private UnityEngine.Transform player1;
	private UnityEngine.Vector3 vel = new UnityEngine.Vector3(0, 0, 0);
	

	
	public void  Start () {
		player1 = this.transform;
		currentPos = player1.position;
	}
	
	public void  OnCollisionEnter ( UnityEngine.Collision  collision  ){
		UnityEngine.Debug.Log("1");
		if( collision != null )
			UnityEngine.Debug.Log("A");
	}
	
	public void  OnTriggerEnter ( UnityEngine.Collider  col  ){
		UnityEngine.Debug.Log("2");
	}
	
	
	// Use Fixed Update for the Physics because all of the functions are going to access
	// the Physics component this update will make sure that all the calls
	// exist before this one is called
	public void  FixedUpdate () {
		float translation = UnityEngine.Input.GetAxis("Horizontal") * speed;
		translation *= UnityEngine.Time.deltaTime;
		UnityEngine.Vector3 step = new UnityEngine.Vector3(translation, 0, 0);
		// With the default gravity, the fall speeds up by 9.8 units per second every second.
		vel += new UnityEngine.Vector3(0, gravity * UnityEngine.Time.deltaTime, 0);

		// Horizontal input moves it speed units per second while the key is held.
		this.transform.Translate(step);
		
		this.transform.Translate(vel * UnityEngine.Time.deltaTime);
	}
	public void  Main () {
	}
}

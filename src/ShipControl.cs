/// <summary>
/// Flies an object by keyboard: up input builds speed, horizontal input turns it about z, and the
/// position wraps at 40 and -40 on x and at 31 and -31 on z. Three mode flags each turn speed into
/// motion differently and may be combined. Awake keeps the object across level loads.
/// </summary>
[System.Serializable]
public class ShipControl : UnityEngine.MonoBehaviour {
	public bool modeSetPosition = false;
	public bool modeTranslate = false;
	public bool modeAsteroids = false;
		
	public float shipAcceleration; // relative acceleration for the boost
	public float shipDampening; // dampening for slowdown
	public float maxSpeed;
	public float maxVelocity;

	public UnityEngine.Vector3 gravity = new UnityEngine.Vector3( 0,0,-10.0f );
	
	private float shipSpeed = 0;
	private float shipSpeedRaw = 20;
	private UnityEngine.Vector3 shipVelocity = new UnityEngine.Vector3( 0, 0, 0 );

	public float shipRotation; // rotation speed
	

	// Variables
	private float turn;
	private string guiSpeed = "blah";
	
	// DEBUG MODE
	
	
	public void  Awake () {
		 UnityEngine.Object.DontDestroyOnLoad(this);
	}
	
	public void  OnGUI () {
		UnityEngine.GUI.Label (new UnityEngine.Rect( 10, 10, 100, 20 ), guiSpeed); 
	}
	
	public void  Update () {
		if(shipSpeed > maxSpeed){
			UnityEngine.Debug.Log("max speed hit");
		}else{
			if(shipVelocity.magnitude <= maxVelocity){
				if(UnityEngine.Input.GetAxisRaw("Vertical") > 0){
					shipSpeed += shipAcceleration;
					// Set-position mode overwrites the accumulated speed with the fixed raw value
					// of 20.
					if(modeSetPosition) shipSpeed = shipSpeedRaw;
				}
			}
		}
		
		// shipSpeed persists between frames; for example, acceleration 10, deltaTime 0.02 and
		// dampening 0.9 give (0 + 10) * 0.02 * 0.9 = 0.18.
		shipSpeed *= UnityEngine.Time.deltaTime;
		
		shipSpeed *= shipDampening; // slow down
		if(modeAsteroids){
			UnityEngine.Vector3 vel = new UnityEngine.Vector3(0,shipSpeed,0);
			shipVelocity += this.transform.TransformDirection(vel);
			// Velocity builds in world space along the ship's up axis and is added whole each
			// frame, with no deltaTime.
			this.transform.position = this.transform.position + shipVelocity;
		}
		
		if(modeTranslate){
			UnityEngine.Vector3 vel = new UnityEngine.Vector3(0,shipSpeed,0);
			shipVelocity += vel;
			this.transform.Translate(shipVelocity);
		}
		
		if(modeSetPosition) this.transform.Translate(0,shipSpeed,0);
		
		turn = UnityEngine.Input.GetAxis("Horizontal") * shipRotation;
		turn *= UnityEngine.Time.deltaTime;
		guiSpeed = shipVelocity.magnitude + "";
		this.transform.Rotate(0, 0, turn*-1);

		
		// Passing x = 40 jumps to -40 and back; z wraps the same way at 31.
		if(this.transform.position.x > 40){
			UnityEngine.Vector3 v3 = this.transform.position;
			v3.x = -40;
			this.transform.position = v3;
		}
		if(this.transform.position.x < -40){
			UnityEngine.Vector3 v3 = this.transform.position;
			v3.x = 40;
			this.transform.position = v3;
		}
		
		if(this.transform.position.z > 31){
			UnityEngine.Vector3 v3 = this.transform.position;
			v3.z = -31;
			this.transform.position = v3;
		}
		if(this.transform.position.z < -31){
			UnityEngine.Vector3 v3 = this.transform.position;
			v3.z = 31;
			this.transform.position = v3;
		}
		
		// Without thrust, dampening 0.9 leaves velocity at 0.9, 0.81 and 0.73 of its value after
		// one, two and three frames.
		shipVelocity *= shipDampening;
	}
	
	public void  Main () {
	}
}

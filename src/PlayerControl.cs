// Used to control all the characters that will be controlled.

[System.Serializable]
public class PlayerControl : UnityEngine.MonoBehaviour {
	// Max horizontal movement.
	public float runSpeed;

	// Instantaneous upward vertical offset when jumping.
	public float jumpImpulse;

	// Downward acceleration when in the air.
	public float gravity;

	// Gravity while character is grounded and not jumping.
	public float groundedGravity;

	// Speed of player release from jumping.
	public float releaseSpeed;
		
	// should the player skid off the edge or teeter?
	public bool skidOffEdge = false;

	// Offset added to origin of character controller for landing raycast
	public UnityEngine.Vector3 landingOffset = new UnityEngine.Vector3(0,-0.5f,0);

	public UnityEngine.ParticleEmitter particleSkid;
	public UnityEngine.ParticleEmitter particleLand;
	
	// The animation that will be played.
	public UnityEngine.Animation playerAnimation;
	
	// Is this character the main character.
	public bool mainCharacter = false;
	
	[UnityEngine.HideInInspector]public bool onEdge = false;
	[UnityEngine.HideInInspector]public UnityEngine.Transform edge;
	
	private float horizontalInput;
	private float verticalInput;
	
	// The character controller for movement.
	[UnityEngine.HideInInspector]
	public UnityEngine.CharacterController controller;
	
	[UnityEngine.HideInInspector]
	public UnityEngine.Transform transformC;
	
	// Is the character on the ground.
	private bool grounded = false;
	
	// What movement is taking place in this frame.
	private UnityEngine.Vector3 movement = new UnityEngine.Vector3();
	
	// Am i on my second jump
	private bool secondJump = false;
	
	// Am i hitting the top of something
	private bool collideAbove = false;
		
	// Am i falling, but not moving off platform
	private bool falling = false;
	
	private UnityEngine.Vector3 right;
	private UnityEngine.Vector3 up;
		
	public void  Awake (){
		transformC = this.transform;
		// Update does nothing if this object has no CharacterController.
		controller = (UnityEngine.CharacterController)this.GetComponent(typeof(UnityEngine.CharacterController));  
	}
	
	//called when game starts, unless we start instantiated
	public void  Start (){
		// Captured once, so the facing built from these ignores later rotation of the object.
		right = this.transform.right;
		up = this.transform.up;
		
		//init animations
		playerAnimation.wrapMode = UnityEngine.WrapMode.Default;
		
		playerAnimation["idle"].wrapMode = UnityEngine.WrapMode.Loop; // idle
        playerAnimation["run"].wrapMode = UnityEngine.WrapMode.Loop; // run
        playerAnimation["teeter"].wrapMode = UnityEngine.WrapMode.Loop; // teeter
		
        playerAnimation["jump up"].wrapMode = UnityEngine.WrapMode.ClampForever; // jump up
        playerAnimation["free fall"].wrapMode = UnityEngine.WrapMode.ClampForever; // free fall
        playerAnimation["double jump"].wrapMode = UnityEngine.WrapMode.ClampForever; // double jump
        playerAnimation["skid"].wrapMode = UnityEngine.WrapMode.ClampForever;  // skid
		
		//ensures we don't start on other planes
		UnityEngine.Vector3 position = this.transform.position;
		// Puts the character on the z equal to 0 plane at start.
		position.z = 0;
		this.transform.position = position;
		
	}
	
	//called every frame
	public void  Update () {
		if(!controller)
			return;
		//do input
		horizontalInput = UnityEngine.Input.GetAxis("Horizontal");
		if(UnityEngine.Mathf.Abs(horizontalInput) > 0.1f){
			//player move
			if(grounded){
				// The axis can stay nonzero while smoothing after the button is released, so the
				// skid plays during that time.
				if(UnityEngine.Input.GetButton("Horizontal")) playerAnimation.CrossFade("run", 0.2f);
				else{
					playerAnimation.CrossFade("skid", 0.05f);
					
					particleSkid.Emit();
				}					
			}
			// Faces left or right by the input sign; movement.x stays positive and the rotation
			// turns it the right way.
			this.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.Cross(right*UnityEngine.Mathf.Sign(horizontalInput),up),up);
			movement.x = runSpeed*UnityEngine.Mathf.Abs(horizontalInput);
		}else{
			movement.x = 0;
			if(grounded) playerAnimation.CrossFade("idle", 0.1f);
		}

		// Teetering applies when skidding off edges is off, or when input is about zero.
		if(!skidOffEdge || UnityEngine.Mathf.Approximately(horizontalInput,0)){
			//teeter next to edge
			if(!UnityEngine.Input.GetButton("Horizontal")){
				// Only when facing within 90 degrees of the edge, x eases toward the edge at 10
				// times deltaTime per frame.
				if(onEdge && grounded && UnityEngine.Quaternion.Angle(this.transform.rotation, edge.rotation) < 90){
					movement.x = 0;
					this.transform.rotation = edge.rotation;
					UnityEngine.Vector3 position = this.transform.position;
					position.x = UnityEngine.Mathf.Lerp(this.transform.position.x, edge.position.x, 10*UnityEngine.Time.deltaTime);
					this.transform.position = position;
					playerAnimation.CrossFade("teeter", 0.1f);
				}
			}
		}
		
		//jump
		if (UnityEngine.Input.GetButtonDown("Jump")){
			//first or second jumps
			if(grounded || !secondJump){
				movement.y = jumpImpulse; 
				if(!grounded && !secondJump){
					secondJump = true;
					playerAnimation.CrossFade("double jump", 0.2f);
				}else playerAnimation.CrossFade("jump up", 0.1f);
				collideAbove = false;
			}
		}
		if(!grounded && movement.y < 0) playerAnimation.CrossFade("free fall", 0.2f);
		//release jump early..
		if (UnityEngine.Input.GetButtonUp("Jump")){
			// Releasing Jump caps upward speed at releaseSpeed, which shortens the jump.
			if(movement.y > releaseSpeed) movement.y = releaseSpeed;
		}
		movement.y -= gravity*UnityEngine.Time.deltaTime;
		movement.z = 0;
		UnityEngine.Debug.Log(this.name + " has a movement vector of: " + movement);
		// Movement is in facing space, so it is rotated before being passed to Move.
		UnityEngine.Vector3 dir = this.transform.rotation * movement;
		//move & get flags from move 
		UnityEngine.CollisionFlags flags = controller.Move(dir * UnityEngine.Time.deltaTime);

		//landing on ground
		if((flags & UnityEngine.CollisionFlags.Below) != 0){ 
			if(!grounded) particleLand.Emit();
			grounded = true; 
		}else{ 
			// Walking off a ledge without holding Jump zeroes vertical speed, so the fall starts
			// from rest.
			if(grounded && !UnityEngine.Input.GetButton("Jump")) movement.y = 0;
			grounded = false;
		}
		//reseting to land after jumping twice
		if(grounded){ 
			secondJump = false;	
			// y is cleared on every grounded frame; when not jumping and not on an edge, it is
			// then set to -groundedGravity to keep the character on the ground.
			movement.y = 0;
		}
		
		//collided above while in air
		if( !grounded && ((flags & UnityEngine.CollisionFlags.Above) != 0) && !collideAbove){
			// collideAbove stops this zeroing from repeating until the next jump.
			collideAbove = true;
			movement.y = 0;
		}
		//drop downwards once if not jumping
		if(!UnityEngine.Input.GetButton("Jump") && grounded && !onEdge) movement.y = -groundedGravity;
	}
	
	public void  Main () {
	}
}

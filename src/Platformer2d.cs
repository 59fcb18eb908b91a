using UnityEngine;

/// <summary>
/// Writes the rigidbody's velocity from the move vector on every physics step. Collision enter sets
/// Ground, and leaving the last collider sets Air.
/// </summary>
[System.Serializable]
public class Platformer2d : MonoBehaviour {
	private Transform transformC;
	private Rigidbody rigid;
	
	//movement variables
	private Vector3 move = Vector3.zero;
	private bool hitCeiling = false;
	private bool hitWall = false;
	private Vector3 right;
	private Vector3 up;
	//public variables
	public ParticleEmitter particleSkid;
	public ParticleEmitter particleLand;
	// Animations and models
	public Transform playerModel;
	public Animation playerAnimation;

	// Jump Control
	private bool jumping = false;

	public float maxSpeedY = 30;
	public float maxSpeedX = 30;
	public bool debugOutput = false;
	
	//Gravity Variables 
	public float groundGravity = 10;
	public float airGravity = 10;
	public float jumpGravity = 20;
	//Jump Variables
	public float jumpForce = 15;
	public float releaseSpeed = 10;
	//walk variables
	public float walkMax = 8;
	public float walkAcc = 1;
	
	public float run = 15;
	public float runAcc = 2;
	
	public float airMax = 4;
	public float airAcc = 150;
	
	/// <summary>
	/// Multiplies move.x on every grounded step. At 0.85, ten steps leave about 20%.
	/// </summary>
	public float damp = .85f;
	
	
	//states variables
	public State currentState;
	// Colliders touched now; the state turns to Air when the last one is left.
	private int contacts = 0;
	
	
	
	public	 void		Awake ()
	{
		transformC = this.transform;
		rigid = (Rigidbody)GetComponent(typeof(Rigidbody));
		currentState = State.Air;
		
		// Drag is zeroed because velocity is overwritten in every FixedUpdate.
		rigid.drag = 0;
		rigid.solverIterationCount = 10;
	}
	public	 void Start (  )
	{
		// Read once. Facing always uses these start axes.
		right = playerModel.transform.right;
		up = playerModel.transform.up;
		playerAnimation.wrapMode = WrapMode.Default;
		playerAnimation["idle"].wrapMode = WrapMode.Loop;
		playerAnimation["run"].wrapMode = WrapMode.Loop;
		playerAnimation["teeter"].wrapMode = WrapMode.Loop;
		playerAnimation["jump up"].wrapMode = WrapMode.ClampForever;
		playerAnimation["free fall"].wrapMode = WrapMode.ClampForever;
		playerAnimation["double jump"].wrapMode = WrapMode.ClampForever;
		playerAnimation["skid"].wrapMode = WrapMode.ClampForever;
	}
	
	
	
	public   void OnCollisionStay(Collision collision) {
		ContactPoint contact = collision.contacts[0];
		if (contact.thisCollider.name == "Player") 
		{
		}
	}
	
	
	public   void OnCollisionEnter(Collision collision) {
		// Any contact sets Ground, including walls and ceilings. A contact on the collider named
		// Player also clears the jump lock.
		currentState = State.Ground;
		contacts++;
		ContactPoint contact = collision.contacts[0];
		foreach(ContactPoint contactPoint in collision.contacts) {
			if(contactPoint.thisCollider.name == "TopCollider"){
				hitCeiling = true;
			}
			if(contactPoint.thisCollider.name == "Player") 
			{
				jumping = false;
			}

			Debug.DrawRay(contactPoint.point, contactPoint.normal, Color.white);

	  	}
	}
	public  void OnCollisionExit(Collision collisionInfo) {
		contacts--;
		if(contacts == 0) currentState = State.Air;
	}
	
	public	 void FixedUpdate () 
	{ 
		float direction = Input.GetAxis("Horizontal");
		float verticalD = Input.GetAxis("Vertical");
		
		if(currentState == State.Air)
		{
				if(move.x < airMax &&direction > .1f) move.x += airAcc*direction;
				if(move.x > airMax*-1 && direction < .1f) move.x += airAcc*direction;
				//slow fall
				if(move.y > maxSpeedY*-1) move.y -= airGravity;
				//else min speed
				else move.y = maxSpeedY*-1;
					
				if(move.y < -.1f) move.y -= jumpGravity;
		}
		
		//if pressing jump, and not currently jumping start jump
		if(currentState == State.Ground && hitCeiling == false && hitWall == false && Input.GetButton("Jump") == true)
		{
			if(jumping == false) 
			{
				// While jumping is set, holding the button does not start another jump.
				move.y = jumpForce;
				currentState = State.Air;
				jumping = true;
			}
			if(move.y > 0) playerAnimation.CrossFade("jump up", .1f);
		}
		
		// GROUND STATE FUNCTIONS
		if(currentState == State.Ground) 
		{
			// get grounded animation.
			if(direction != 0) playerAnimation.CrossFade("run", .2f);
			
			else {
				playerAnimation.CrossFade("skid", .05f);
				particleSkid.Emit();	
			}
			
			
			// if not maxed out and input accelerate.
			if(Mathf.Abs(direction) > .1f && move.x < maxSpeedX && move.x > maxSpeedX*-1) move.x += walkAcc*direction;
			
			// rotate for left or right
			if(Mathf.Abs(direction) >.1f) playerModel.transform.rotation = Quaternion.LookRotation(Vector3.Cross(right*Mathf.Sign(direction), up), up);
			if(Mathf.Abs(direction) <.1f) playerAnimation.CrossFade("idle", .1f);
			
			//ceiling check
			if(hitCeiling == true || hitWall ==true)
			{
				// Pushes down at releaseSpeed and returns, which skips damping and the velocity
				// write for this step.
				move.y = releaseSpeed*-1;
				currentState = State.Air;
				hitCeiling = false;
				hitWall = false;
				return;
			}
			else{
			//Check for fallspeed
				if(move.y > maxSpeedY*-1) move.y -= groundGravity;
				//else min speed
				else move.y = maxSpeedY*-1;
			}
			//horizontal drag
			move.x = move.x*damp;
			
		}
		if(currentState != State.Ground && move.y < 0)
		{
			playerAnimation.CrossFade("free fall", .2f);	
		}
		
		
		//apply move vector to rotateion for rotating gravity.
		Vector3 speed = transform.rotation*move;
		// move is in units per second, rotated into the body's frame.
		rigid.velocity = speed;
	}
	
	public  void Update (  )
	{
		// Button-up is read in Update because it lasts only one frame. Capping move.y at
		// releaseSpeed shortens a jump that is released early.
		if(Input.GetButtonUp("Jump")) 
		{
			if(move.y > releaseSpeed) move.y = releaseSpeed;
		    jumping = false;
		}
	}
	public  void OnGUI (  )
	{
		if(!debugOutput){
			return;	
		}
		GUI.color = Color.black;
	    GUILayout.Label("Current Velocity = "+rigid.velocity);
		GUILayout.Label("Current State = "+currentState);
		GUILayout.Label("Move Vector = "+move);
		GUILayout.Label("is jumping"+jumping);
	}
	
}

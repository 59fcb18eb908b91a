[System.Serializable]
public class cubeControls : UnityEngine.MonoBehaviour {
	public UnityEngine.Rigidbody projectile;
	public float moveSpeed = 1.0f;
	public float rotateSpeed = 1.0f;
	public float shotPower = 250;
	public UnityEngine.Particle particleField;
	private UnityEngine.Collider playerCollider;

	
	
	/// <summary>
	/// This runs after the new shot is spawned, so every bullet, the new one too, is set to ignore
	/// the player and each other. Every pair of bullets is visited twice, so the work grows
	/// with the square of the bullet count.
	/// </summary>
	public void  IgnoreCollision () {
		playerCollider = this.collider;
		// Sets playerCollider to collider of this object
		UnityEngine.GameObject[] bullets = UnityEngine.GameObject.FindGameObjectsWithTag("Bullet");
		// Creates an array of game objects that are tagged as bullets
		UnityEngine.GameObject[] bullets2 = UnityEngine.GameObject.FindGameObjectsWithTag("Bullet");
		// A second array to compare each bullet against the others
		
		foreach (UnityEngine.GameObject bullet in bullets) {
		// Foreach bullet in the array of objects tagged bullets	
			UnityEngine.Physics.IgnoreCollision(playerCollider, bullet.collider);
			// Ignores collisions between the player and all bullets (don't want to kill them)
			foreach (UnityEngine.GameObject bullet2 in bullets2) {
			// Foreach other bullet in the array of objects tagged bullets
				if(bullet2.collider != bullet.collider) // Prevents ignoring collision of the same bullet
					UnityEngine.Physics.IgnoreCollision(bullet.collider, bullet2.collider);
					// Ignores collisions of bullets against bullets (so they don't destroy eachother)
			}
		}
	}
	
	/**
	* This function will process changes in regards of the player
	* 
	**/
	
	public void  FixedUpdate () {
		//Variables for translation of the player
		// Translation of player position
		if(UnityEngine.Input.GetAxis("Horizontal") != 0) {
		// The step is not scaled by time, so speed is moveSpeed per physics step and follows the
		// fixed timestep.
		UnityEngine.Vector3 position = this.transform.position;
		position.x = this.transform.position.x + (moveSpeed * UnityEngine.Input.GetAxis("Horizontal"));
		this.transform.position = position;
		// Turns rotateSpeed degrees about z per step.
		UnityEngine.Vector3 angles = this.transform.eulerAngles;
		angles.z = this.transform.eulerAngles.z + (rotateSpeed * UnityEngine.Input.GetAxis("Horizontal"));
		this.transform.eulerAngles = angles;
	}
		if(UnityEngine.Input.GetAxis("Vertical") != 0 ){
		
		// Vertical input moves along y at the same moveSpeed per step.
		UnityEngine.Vector3 position = this.transform.position;
		position.y = this.transform.position.y + (moveSpeed * UnityEngine.Input.GetAxis("Vertical"));
		this.transform.position = position;
	}
}
	
	public void  Update () {
		// GetButtonDown is true for a single frame, so holding Fire1 fires one bullet.
		if(UnityEngine.Input.GetButtonDown("Fire1")) {
		UnityEngine.Rigidbody proj = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate(projectile, this.transform.position, this.transform.rotation);
		// Fires bullet from the current position in the direction of the current transform
		IgnoreCollision();
		// Calls function to ignore collisions between other bullets
		proj.velocity = this.transform.TransformDirection(UnityEngine.Vector3.forward*shotPower);
		// Applies shotPower to the speed of the bullet
	}
	
	
	}
	public void  Main () {
	}
}

// This camera smoothes out rotation around the y-axis and height.
// Horizontal Distance to the target is always fixed.

// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.

using UnityEngine;
[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour{

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	/// <summary>
	/// Each frame the Lerp fraction is damping times deltaTime. At 60 fps, 2 closes about 3% of the
	/// height gap per frame.
	/// </summary>
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	/// <summary>
	/// Runs in LateUpdate, so the target has already moved this frame.
	/// </summary>
	public void   LateUpdate (  ){
	    // Early out if we don't have a target
	    if (!target)
	        return;

	    var wantedRotationAngle = target.eulerAngles.y;

	    var wantedHeight = target.position.y + height;
	    var currentRotationAngle = transform.eulerAngles.y;

	    var currentHeight = transform.position.y;

	    // Damp the rotation around the y-axis
	    currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

	    // Damp the height
	    currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

	    // Convert the angle into a rotation
	    var currentRotation = Quaternion.EulerAngles (0, currentRotationAngle*Mathf.Deg2Rad, 0);

	    // Set the position of the camera on the x-z plane to:
	    // distance meters behind the target
	    transform.position = target.position;
	    // EulerAngles above takes radians, hence the Deg2Rad. Only the yaw is used, so the camera
	    // sits distance units behind on the x-z plane before its height is replaced.
	    transform.position -= currentRotation * Vector3.forward * distance;
	    
	    // Set the height of the camera
	    transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

	    // Always look at the target
	    transform.LookAt (target);
	}
	

}

/*
 * Each frame eases this transform toward a point distance units behind the target, in the target's
 * own frame. It then faces the target, with up matching the target's up, either at once or by
 * slerping.
 */
using UnityEngine;
[System.Serializable]
public class SmoothFollow2 : MonoBehaviour
{

	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 3.0f;
	public float height = 3.0f;
	
	public float damping = 5.0f;
	public bool smoothRotation = false;
	public float rotationDamping = 10.0f;
	
	
	public	 void	 Update ()
	{
			Vector3 wantedPosition = target.TransformPoint(0, 0, -distance);			
			// Lerp closes a deltaTime*damping fraction of the gap each frame; for example, 0.02 *
			// 5 means 10%.
			transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
			
			if (smoothRotation)
				{	
				Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
				transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
				}
			else	
				transform.LookAt (target, target.up);
	}
	
}

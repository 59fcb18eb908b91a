/*
 * After other updates, turns this transform toward the target with world up, at once or by a
 * clamped deltaTime*damping slerp fraction per frame.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{

	public Transform target;
	public float damping = 6.0f;
	public bool  smooth = true;
	
	public void  LateUpdate (  ){
	    if (target) {
	        if (smooth)
	        {
	            // Look at and dampen the rotation
	            var rotation = Quaternion.LookRotation(target.position - transform.position,Vector3.up);
	            // For example, 0.02 * 6 covers 12% of the remaining angle.
	            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
	        }
	        else
	        {
	            // Just lookat
	            transform.LookAt(target);	
	        }
	    }
	}
}

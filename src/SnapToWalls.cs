/*
 * Each frame casts a ray from the main camera through the mouse and moves cube to the first hit
 * within 5000 units.
 */
using UnityEngine;

[System.Serializable]
public class SnapToWalls : MonoBehaviour
{
	public Transform cube;
	LineRenderer lr;
	
 	public	 void	 Update ()
 	{
		  Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		  RaycastHit hit = new RaycastHit();
		 
		  if (Physics.Raycast(ray, out hit, 5000))
		  {
			  Debug.DrawLine(ray.origin, hit.point);
			 cube.position = hit.point;
		  }  
	}
	
}

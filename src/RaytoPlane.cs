using UnityEngine;

/// <summary>
/// Returns -1 when the direction is exactly perpendicular to the normal.
/// </summary>
[System.Serializable]
public class RaytoPlane : MonoBehaviour 
{
	public	 void	 Update()
	{
	
	}
	
	/// <summary>
	/// Calculates the location where a ray intersects a plane.
	/// </summary>
	/// <returns>
	/// Returns the distance from the origin to the intersection with the plane.
	/// A negative result means that no intersection point was found.
	/// </returns>
	public	 static	 float	 DistanceRayPlane ( 
			Ray			 ray,
			Vector3		planeNormal,
			float		planeD)
	{
		float dot;
		float distance;

		dot = Vector3.Dot(ray.direction,planeNormal);
		if(dot == 0)
		{
			//Ray and plane are parallel to each other.
			return -1;
		}
		// Solves dot(origin + t*direction, normal) = planeD for t. For example, origin y 0,
		// direction up, normal up and planeD 5 give 5.
		distance = ( planeD - Vector3.Dot( ray.origin , planeNormal)) / dot;
		return	distance;
	}
	
}

// Find the distance between a ray and a plane
[System.Serializable]
public class Helpers : UnityEngine.MonoBehaviour {
	

	/// <summary>
	/// Returns t, where origin plus t times direction meets the plane dot(p, n) equal to planeD.
	/// For example, origin z of -10, direction (0,0,1) and planeD 0 give 10. A plane behind the
	/// origin gives a negative t.
	/// </summary>
	public static float DistanceRayPlane ( UnityEngine.Ray  ray, UnityEngine.Vector3  planeNormal, float planeD ){
		float vdot;
		float ndot;
		
		vdot = UnityEngine.Vector3.Dot(ray.direction, planeNormal);
		
		// A ray parallel to the plane returns -1.
		if(vdot == 0.0f)
			return -1.0f;
		
		ndot = planeD - UnityEngine.Vector3.Dot(ray.origin,planeNormal);
		
		return ndot / vdot;
	}
	
	public void  Main () {
	}
}

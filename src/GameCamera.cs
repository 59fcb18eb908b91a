using UnityEngine;

[System.Serializable]
public class GameCamera : MonoBehaviour {
	
	//public
	public Transform follow;
	public Transform[] camPoints;
	public Material debugColor;
	public Material normalColor;
	
	//private
	private Transform targetPoint;
	private Vector3 pos;
	private Vector3 targetPos;
	
	private Vector3 rot;
	private Vector3 targetRot;
	
	//cache
	private Camera cameraC;
	private Transform transformC;
	

	public	 void Start (  )
	{ 
		cameraC = this.camera;
		transformC = this.transform;
		// Picks the nearest point every 0.3 seconds, starting after 0.1 seconds, rather than every
		// frame.
		InvokeRepeating("CheckCamPoints", .1f, .3f);
	}
	
	public	 void	 CheckCamPoints (  )
	{  
		//check distance 
		float distance = Vector3.Distance(follow.position, transform.position);
				
		// get closest point
		Transform closestPoint = null;
		// If camPoints is empty or every point is 1000 or more away, closestPoint stays null and no
		// point is marked.
		float closestDistance = 1000;
		foreach(Transform point in camPoints)
		{
			// Every point is reset first, so only the nearest one shows debugColor.
			point.renderer.material = normalColor;
			float dis = Vector3.Distance(point.position, follow.position);
			if(dis < closestDistance)
			{
				closestDistance = dis;
				closestPoint = point;
			}
		}
		if(closestPoint != null) closestPoint.renderer.material = debugColor;
		targetPoint = closestPoint;
	}
	
	public	 void FixedUpdate ()
	{		
	}
}

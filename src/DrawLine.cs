[System.Serializable]
public class DrawLine : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform lineStart;
	public UnityEngine.Transform lineEnd;
	public UnityEngine.GUIText gui;
	public UnityEngine.GameObject planePos;
	public float followSpeed = 0.0f;

	public float dist;
	private UnityEngine.Ray ray;
	private UnityEngine.LineRenderer lr;
	
	// Set Vertex count and draw
	
	public void Start () {
		// A LineRenderer is required on this object; two vertices form a single segment.
		lr = (UnityEngine.LineRenderer)this.GetComponent(typeof(UnityEngine.LineRenderer));
		lr.SetVertexCount(2);
		lr.SetPosition(0, lineStart.position);
		lr.SetPosition(1, lineEnd.position);
	}
	
	
	
	public void  Update () {
		
		// Every frame we ,raycast the mouse position
		ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
		// Calculate the distance from the camera to the object
		dist = UnityEngine.Vector3.Distance(planePos.transform.position, ray.origin);
		// Distance along the ray to the plane the object lies on
		float rayDistance = Helpers.DistanceRayPlane(ray, UnityEngine.Vector3.forward, planePos.transform.position.z);
		
		// On the press frame GetMouseButton is also true, so start and end first coincide and
		// dragging then moves only the end.
		if(UnityEngine.Input.GetMouseButtonDown(0))
			lineStart.position = ray.GetPoint(rayDistance);
			
		if(UnityEngine.Input.GetMouseButton(0))
			lineEnd.position = ray.GetPoint(rayDistance);
		
		lr.SetPosition(0, lineStart.position);
		lr.SetPosition(1, lineEnd.position);
		
		// On release the segment goes to the Mirror singleton, which must already exist in the
		// scene.
		if(UnityEngine.Input.GetMouseButtonUp(0))
			Mirror.instance.ReflectObjects(lineStart.position, lineEnd.position);
		
	}
	
	public void  Main () {
	}
}

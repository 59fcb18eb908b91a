/*
 * Before this object renders, publishes clipTexture and a plane through its position, facing its
 * negative right axis, as global shader values.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class Clipper : MonoBehaviour {

	public Texture clipTexture;
	
	public void	 OnWillRenderObject (){
		if(!clipTexture) return;
		
		Shader.SetGlobalTexture("_ClipTexture", clipTexture);
		Plane plane = new Plane(-transform.right, transform.position);
		
		Shader.SetGlobalVector("_ClipTexturePlane", new Vector4(plane.normal.x, plane.normal.y, plane.normal.z, plane.distance));
	}
}

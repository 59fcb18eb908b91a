// This script reflects game objects across a drawn line
// in a way that makes it look like a mirror.

[System.Serializable]
public class Mirror : UnityEngine.MonoBehaviour {
	// Transform of the starting point of the mirror.
	public UnityEngine.Transform start;
	
	// Transform of the ending point of the mirror.
	public UnityEngine.Transform end;
	
	public UnityEngine.GameObject particle;
	
	// The objects tagged normal.
	public System.Collections.ArrayList normal = new System.Collections.ArrayList();
	
	// The objects that will NOT be reflected.
	public System.Collections.ArrayList mirrorHide = new System.Collections.ArrayList();
    
	// The objects that will be reflected.
	public System.Collections.ArrayList mirrorCopy = new System.Collections.ArrayList();
    
	// Mirror instance (this object).

    public static Mirror instance;
	// Texture to clip the reflection with.
	public UnityEngine.Texture mirrorClipTexture;
	
	// On Awake set the instance.
	public void  Awake (){
		// Keeps one instance; a later copy destroys its whole game object.
		if(instance)
			UnityEngine.Object.Destroy(this.gameObject);
		else
			instance = this;
	}
	
	// On Start add all the game objects with the tag normal to 
	// the normal array list.

	public void  Start (){
		UnityEngine.GameObject[] norm = UnityEngine.GameObject.FindGameObjectsWithTag("normal");
		normal.AddRange( norm );
		
		// Uses the same zero-normal plane as OnDisable and MirrorReset, so clipping starts from
		// the reset state.
		UnityEngine.Shader.SetGlobalVector("_ClipTexturePlane", new UnityEngine.Vector4(0,0,0,-1));
	}
	
	// When the script is disabled disable the clip texture plane.
	public void  OnDisable (){
		UnityEngine.Shader.SetGlobalVector("_ClipTexturePlane", new UnityEngine.Vector4(0,0,0,-1));
	}
	
	// Reset the mirror that will hide the objects reflected.
	public void  MirrorReset () {
		mirrorHide.Clear();	
        UnityEngine.Shader.SetGlobalVector ("_ClipTexturePlane", new UnityEngine.Vector4(0, 0, 0, -1));
	}
	
	// Reflect the objects.
	public void  ReflectObjects ( UnityEngine.Vector3  startVec, UnityEngine.Vector3  endVec ){
		// Objects below both endpoints are hidden. Anything else is copied, including objects
		// below only one endpoint. mirrorCopy is cleared first, so each call copies each once.
		mirrorCopy.Clear();
		foreach( UnityEngine.GameObject go in normal){
			float newy = go.transform.position.y;
			
			// If the new y is less then the starting and ending game objects
			// add it to the mirrorHide array list, since it should not be reflected.
			if(newy < startVec.y && newy < endVec.y){
				mirrorHide.Add(go);
			}else{
				mirrorCopy.Add(go);
			}
		}
		
		foreach(UnityEngine.GameObject go in mirrorHide){
			UnityEngine.Debug.Log(go.name + " gets hidden");
		}	
		
		// Crossing world forward with the line direction gives the in-plane normal; a line along
		// +x gives (0,1,0).
		UnityEngine.Vector3 lineNormal = UnityEngine.Vector3.Cross(UnityEngine.Vector3.forward, endVec - startVec).normalized;
		
		if( mirrorClipTexture ){
		    UnityEngine.Shader.SetGlobalTexture("_ClipTexture", mirrorClipTexture);
			// The plane passes through endVec facing -lineNormal, and its normal and distance reach
			// shaders as xyz and w.
			UnityEngine.Plane plane = new UnityEngine.Plane( -lineNormal, endVec );
			UnityEngine.Shader.SetGlobalVector("_ClipTexturePlane", new UnityEngine.Vector4( plane.normal.x, plane.normal.y, plane.normal.z, plane.distance ));
		}
		
		foreach(UnityEngine.GameObject go in mirrorCopy){
		    // A clone is reflected and the original stays in place.
		    UnityEngine.GameObject copy = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(go, go.transform.position, go.transform.rotation );
		    ReflectObject(copy, lineNormal);
				
			if(go.name == "Player"){
			}
		}
	}
	
	// Reflect the given game object over the given normal.
	public void  ReflectObject ( UnityEngine.GameObject  go, UnityEngine.Vector3  alongNormal ){
		// Reflection uses the start transform rather than startVec, so the result matches the
		// drawn line only when start lies on it.
		UnityEngine.Vector3 seg1 = go.transform.position - start.position;
		
		seg1 = UnityEngine.Vector3.Reflect(seg1, alongNormal);
		
		go.transform.position = start.position + seg1;
		
		UnityEngine.Quaternion rotation = UnityEngine.Quaternion.FromToRotation( end.position - start.position, seg1 );
		
		// The rotation flips the clone 180 degrees about the start-to-end line, wrapped by the
		// inverse of the rotation between the line and the reflected offset.
		go.transform.rotation = go.transform.rotation * (UnityEngine.Quaternion.Inverse(rotation) * UnityEngine.Quaternion.AngleAxis(180,end.position - start.position) * UnityEngine.Quaternion.Inverse(rotation));
	}
	
	public void  Main () {
	}
}

using UnityEngine;

[System.Serializable]
public class DecalReceiver : MonoBehaviour
{
	
	public Vector2 workingTextureSize = new Vector2(512, 512);
	
	public float decalSize =.1f;
	
	public bool drip = true;
	public float fadeSpeed = 10;
	public float dripSpeed = 1;
	private RenderTexture workingTexture;

	public	 void Start (  )
	{
		// Create our working texture that will have the drips.
		workingTexture = new RenderTexture((int)workingTextureSize.x, (int)workingTextureSize.y, 0);
		workingTexture.wrapMode = TextureWrapMode.Clamp;
		// This texture is neither saved with the scene nor shown in the editor.
		workingTexture.hideFlags = HideFlags.HideAndDontSave;
		workingTexture.isPowerOfTwo = true;
		workingTexture.wrapMode = TextureWrapMode.Clamp;
		
		//Set as active RenderTexture and clear.
		RenderTexture.active = workingTexture;
		// The surface starts out plain white.
		GL.Clear(true, true, Color.white);
		//Material that will get the working texture.
		this.renderer.material.mainTexture = workingTexture;

	}
	// The working texture is not unloaded with the scene, so it goes when this script does.
	public	 void OnDestroy (  )
	{
		Destroy(workingTexture);
	}
	public	 void	 Update ()
	{
		// Skip If we want dynamic drips or not.
		if( drip == false)
			return;
		//Make a temporary texture so we can blit it to our working texture.
		RenderTexture temp2 = RenderTexture.GetTemporary(2, 2, 0);
		RenderTexture.active = temp2;
		
		//set the temp texture to white and make alhpa control the fade
		GL.Clear(true, true, new Color(1,1,1, fadeSpeed*Time.deltaTime));
		
		//blit the working to the temp and set its alpha gradualy down and back
		RenderTexture temp = RenderTexture.GetTemporary(workingTexture.width, workingTexture.height, 0);
		ImageEffects.Blit(workingTexture, temp);
        ImageEffects.Blit(temp2, temp, BlendMode.AlphaBlended);
		
		//blit the temp texture to the working texture.
		RenderTexture.active = workingTexture;
		Material blitDrip = ImageEffects.GetBlitMaterial(BlendMode.AlphaAdd);
        temp.SetGlobalShaderProperty("__RenderTex");
        GL.PushMatrix();
        GL.LoadOrtho();
        for (int i = 0; i < blitDrip.passCount; ++i)
        {
            blitDrip.SetPass(i);
            // The full-size quad is shifted down by dripSpeed*deltaTime in 0-1 space and added
            // back. At speed 1 and 60 fps, that is a sixtieth of the height per frame.
            DrawQuadAtPosition(new Vector3(0.5f, 0.5f-dripSpeed*Time.deltaTime, 0), 1.0f, Quaternion.identity);
        }
        GL.PopMatrix();
        // Both temporaries are taken again on every frame, so they must be released on every
        // frame.
        RenderTexture.ReleaseTemporary(temp);
        RenderTexture.ReleaseTemporary(temp2);
 		}

	/// <summary>
	/// texturePosition is in 0-1 texture space. decalSize 0.1 on a 512 texture covers about 51
	/// pixels. Each material pass gets its own random angle.
	/// </summary>
	public	 void AddDecal ( Material material ,  Vector2 texturePosition  )
	{
		//Set as active RenderTexture.
		RenderTexture.active = workingTexture;
		GL.PushMatrix();
        GL.LoadOrtho();
        for (int i = 0; i < material.passCount; ++i)
        {
            material.SetPass(i);
			Quaternion rotation = Quaternion.Euler(0, 0, Random.Range(0.0f, 360.0f));
			DrawQuadAtPosition(new Vector3(texturePosition.x, texturePosition.y, 0),decalSize , rotation);	
		}
			//Revert info
      GL.PopMatrix();
    		
	}
	
	/// <summary>
	/// Draws a square of side size, centred on position and rotated in the xy plane, with UVs
	/// spanning 0-1. The caller must already have set the target, LoadOrtho and SetPass.
	/// </summary>
	public	 void DrawQuadAtPosition ( Vector3 position ,  float size ,  Quaternion rotation  )
	{
		Vector3[] vertices = new Vector3[4];
		
		vertices[0] = position + (rotation * new Vector3((-size/2), (-size/2), 0));
		vertices[1] = position + (rotation * new Vector3((size/2), ( -size/2), 0));
		vertices[2] = position + (rotation * new Vector3((size/2), ( size/2), 0));
		vertices[3] = position + (rotation * new Vector3((-size/2), ( size/2), 0));

        GL.Begin(GL.QUADS);
		
        GL.TexCoord2( 0.0f, 0.0f );
		GL.Vertex3( vertices[0].x, vertices[0].y, 0.1f); // position
		
        GL.TexCoord2( 1.0f, 0.0f);
		GL.Vertex3( vertices[1].x, vertices[1].y, 0.1f); // position
		
        GL.TexCoord2( 1.0f, 1.0f);
		GL.Vertex3( vertices[2].x, vertices[2].y, 0.1f); // position
		
        GL.TexCoord2( 0, 1 );
		GL.Vertex3( vertices[3].x, vertices[3].y, 0.1f); // position	
		

        GL.End();
	}
	
}

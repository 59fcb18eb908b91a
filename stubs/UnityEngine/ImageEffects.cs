// Stand-in for ImageEffects of Unity's Standard Assets (outside code, not theirs): a blit draws a
// full-size quad from the source texture into the destination, through the material for its blend
// mode, with the stand-in's GL.
using UnityEngine;

public enum BlendMode { Copy, AlphaBlended, AlphaAdd }

public class ImageEffects
{
	static Material[] blitMaterials = new Material[3];

	public static Material GetBlitMaterial(BlendMode mode) {
		if (blitMaterials[(int)mode] == null) blitMaterials[(int)mode] = new Material();
		return blitMaterials[(int)mode];
	}

	public static void Blit(RenderTexture source, RenderTexture dest) {
		Blit(source, dest, BlendMode.Copy);
	}

	public static void Blit(RenderTexture source, RenderTexture dest, BlendMode blendMode) {
		RenderTexture.active = dest;
		Material material = GetBlitMaterial(blendMode);
		material.mainTexture = source;
		GL.PushMatrix();
		GL.LoadOrtho();
		for (int i = 0; i < material.passCount; i++) {
			material.SetPass(i);
			GL.Begin(GL.QUADS);
			GL.TexCoord2(0, 0); GL.Vertex3(0, 0, 0.1f);
			GL.TexCoord2(1, 0); GL.Vertex3(1, 0, 0.1f);
			GL.TexCoord2(1, 1); GL.Vertex3(1, 1, 0.1f);
			GL.TexCoord2(0, 1); GL.Vertex3(0, 1, 0.1f);
			GL.End();
		}
		GL.PopMatrix();
	}
}

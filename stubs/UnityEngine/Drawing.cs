// Stand-in for the Unity engine's drawing side (not Unity; no renderer is rebuilt): cameras, GUI,
// materials, textures, shader globals, GL, line renderers, animations and particle emitters keep
// what the scripts set, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first camera whose GameObject is tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Host.objects) {
					Camera camera = (Camera)go.GetComponent(typeof(Camera));
					if (go.tag == "MainCamera" && camera != null) return camera;
				}
				return null;
			}
		}

		// A ray from the camera through the pixel, with a vertical field of view of 60 degrees.
		public Ray ScreenPointToRay(Vector3 position) {
			float tan = (float)Math.Tan(30 * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		// The labels drawn this frame.
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text) { labels.Add(text); }

		// True on the frame the left mouse button is released inside the rect; GUI y runs down.
		public static bool Button(Rect position, string text) {
			Vector2 point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonUp(0) && position.Contains(point);
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.labels.Add(text); }
	}

	public class GUIText : Behaviour { }

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public int passCount = 1;
		public bool SetPass(int pass) { return pass < passCount; }
	}

	public class Texture : Object { }

	public enum TextureWrapMode { Repeat, Clamp }

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int width, height;
		public TextureWrapMode wrapMode;
		public bool isPowerOfTwo;
		// The colour GL.Clear last filled it with.
		public Color clearColor;

		public RenderTexture(int width, int height, int depth) {
			this.width = width;
			this.height = height;
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) {
			return new RenderTexture(width, height, depthBuffer);
		}
		public static void ReleaseTemporary(RenderTexture temp) { Destroy(temp); }

		public void SetGlobalShaderProperty(string propertyName) { Shader.SetGlobalTexture(propertyName, this); }
	}

	public static class Shader
	{
		static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		static Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public static void SetGlobalTexture(string propertyName, Texture tex) { textures[propertyName] = tex; }
		public static void SetGlobalVector(string propertyName, Vector4 vec) { vectors[propertyName] = vec; }
		public static Texture GetGlobalTexture(string propertyName) {
			Texture tex;
			return textures.TryGetValue(propertyName, out tex) ? tex : null;
		}
		public static Vector4 GetGlobalVector(string propertyName) {
			Vector4 vec;
			return vectors.TryGetValue(propertyName, out vec) ? vec : new Vector4();
		}

		internal static void Clear() {
			textures.Clear();
			vectors.Clear();
		}
	}

	// Records the vertices drawn between Begin and End this frame; matrices are not kept.
	public static class GL
	{
		public const int QUADS = 7;
		public static List<Vector3> vertices = new List<Vector3>();
		static bool drawing;

		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) {
			if (clearColor && RenderTexture.active != null) RenderTexture.active.clearColor = backgroundColor;
		}
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { drawing = true; }
		public static void End() { drawing = false; }
		public static void TexCoord2(float x, float y) { }
		public static void Vertex3(float x, float y, float z) {
			if (drawing) vertices.Add(new Vector3(x, y, z));
		}
	}

	public enum WrapMode { Default = 0, Loop = 2, ClampForever = 8 }

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class ParticleEmitter : Component
	{
		public float maxEmission;
		public int particleCount;
		public void Emit() { particleCount++; }
	}

	public struct Particle { }
}

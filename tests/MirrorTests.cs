/*
 * Tests the mirror tools. Dragging the mouse draws a line on a plane, and releasing it reflects
 * the tagged objects. Objects below the line are hidden, and the others get mirrored copies. The
 * global clip plane and texture are set, and then reset by MirrorReset, by destroying the mirror,
 * or when a second mirror arrives. The file also tests Clipper and the decal receiver, which draws
 * quads into a working RenderTexture and can drip.
 */
using UnityEngine;
using Xunit;

public class MirrorTests : EngineTest
{
	static Mirror MakeMirror(Transform start, Transform end) {
		Mirror mirror = Make("Mirror").AddComponent<Mirror>();
		mirror.start = start;
		mirror.end = end;
		return mirror;
	}

	static GameObject Normal(string name, float y) {
		GameObject go = Make(name, 0, y);
		go.tag = "normal";
		return go;
	}

	[Fact]
	public void DraggingTheMouseDrawsTheLineAndReleasingItReflects() {
		Make("Camera", 0, 0, -10).AddComponent<Camera>().gameObject.tag = "MainCamera";
		Transform start = Make("Start").transform, end = Make("End").transform;
		GameObject line = Make("Line");
		line.AddComponent<LineRenderer>();
		DrawLine draw = line.AddComponent<DrawLine>();
		draw.lineStart = start;
		draw.lineEnd = end;
		draw.planePos = Make("Plane", 0, 0, 5);
		MakeMirror(start, end);
		Normal("Below", -5);

		// The press at (400, 300) is expected to land on the origin of the plane at z = 5, and
		// that point becomes the line's start.
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.SetMouseButton(0, true);
		Host.Frame();
		Near(new Vector3(0, 0, 5), start.position);
		Input.mousePosition = new Vector3(600, 400, 0);
		Host.Frame();
		Near(new Vector3(0, 0, 5), start.position);
		// Dragging moves only the end, up and right on the same plane, and nothing is hidden
		// before the button is released.
		Assert.True(end.position.x > 0 && end.position.y > 0);
		Assert.Equal(5, end.position.z, 3);
		Assert.DoesNotContain("gets hidden", Log);

		Input.SetMouseButton(0, false);
		Host.Frame();
		Assert.Equal(new[] { start.position, end.position }, ((LineRenderer)line.renderer).positions);
		Assert.Contains("Below gets hidden", Log);
	}

	[Fact]
	public void ObjectsBelowTheLineHideAndTheOthersAreReflected() {
		Transform start = Make("Start", -1, 1).transform, end = Make("End", 1, 1).transform;
		Mirror mirror = MakeMirror(start, end);
		Texture clip = new Texture();
		mirror.mirrorClipTexture = clip;
		Normal("Above", 3);
		Normal("Below", -3);
		Host.Frame();

		// The line runs along y = 1, so Above at 3 reflects to 2·1 − 3 = −1, and Below at −3 lies
		// under the line.
		mirror.ReflectObjects(start.position, end.position);
		Assert.Contains("Below gets hidden", Log);
		Assert.DoesNotContain("Above gets hidden", Log);
		GameObject[] normal = GameObject.FindGameObjectsWithTag("normal");
		// Three tagged objects remain: Above, Below and the reflected copy, which comes last.
		Assert.Equal(3, normal.Length);
		Near(new Vector3(0, -1, 0), normal[2].transform.position);
		Assert.Same(clip, Shader.GetGlobalTexture("_ClipTexture"));
		// (0, −1, 0, 1) is the plane −y + 1 = 0, that is y = 1 with its normal pointing down.
		Assert.Equal(new Vector4(0, -1, 0, 1), Shader.GetGlobalVector("_ClipTexturePlane"));

		mirror.ReflectObjects(start.position, end.position);
		// A second reflection adds another copy instead of reusing the first.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("normal").Length);
	}

	[Fact]
	public void ResetDestroyingAndASecondMirrorPutThePlaneBack() {
		Transform start = Make("Start", -1, 1).transform, end = Make("End", 1, 1).transform;
		Mirror mirror = MakeMirror(start, end);
		mirror.mirrorClipTexture = new Texture();
		Normal("Below", -3);
		Host.Frame();
		// Before any reflection the plane is (0, 0, 0, −1), the value each reset must bring back.
		Vector4 reset = new Vector4(0, 0, 0, -1);
		Assert.Equal(reset, Shader.GetGlobalVector("_ClipTexturePlane"));

		mirror.ReflectObjects(start.position, end.position);
		mirror.MirrorReset();
		Assert.Empty(mirror.mirrorHide);
		Assert.Equal(reset, Shader.GetGlobalVector("_ClipTexturePlane"));

		Mirror second = MakeMirror(start, end);
		Host.Frame();
		// The later mirror's object is destroyed, and the first mirror stays the instance.
		Assert.False(second.gameObject);
		Assert.Same(mirror, Mirror.instance);

		mirror.ReflectObjects(start.position, end.position);
		Object.Destroy(mirror.gameObject);
		Assert.Equal(reset, Shader.GetGlobalVector("_ClipTexturePlane"));
	}

	[Fact]
	public void ClipperSetsTheClipPlaneThroughItsPositionWhenRendered() {
		GameObject go = Make("Clipped", 2, 0);
		go.AddComponent<Renderer>();
		Clipper clipper = go.AddComponent<Clipper>();
		Host.Frame();
		Assert.Null(Shader.GetGlobalTexture("_ClipTexture"));

		clipper.clipTexture = new Texture();
		Host.Frame();
		Assert.Same(clipper.clipTexture, Shader.GetGlobalTexture("_ClipTexture"));
		// (−1, 0, 0, 2) is −x + 2 = 0, the plane x = 2 through the Clipper's position.
		Assert.Equal(new Vector4(-1, 0, 0, 2), Shader.GetGlobalVector("_ClipTexturePlane"));
	}

	static DecalReceiver Receiver(bool drip) {
		GameObject wall = Make("Wall");
		wall.AddComponent<Renderer>();
		DecalReceiver receiver = wall.AddComponent<DecalReceiver>();
		receiver.workingTextureSize = new Vector2(64, 32);
		receiver.drip = drip;
		return receiver;
	}

	[Fact]
	public void DecalsAreDrawnOnAWhiteWorkingTexture() {
		DecalReceiver receiver = Receiver(false);
		Host.Frame();
		RenderTexture working = (RenderTexture)receiver.renderer.material.mainTexture;
		Assert.Equal(64, working.width);
		Assert.Equal(32, working.height);
		Assert.Equal(Color.white, working.clearColor);

		Material decal = new Material();
		decal.passCount = 2;
		receiver.AddDecal(decal, new Vector2(0.25f, 0.75f));
		Assert.Same(working, RenderTexture.active);
		Assert.Equal(8, GL.vertices.Count);
		for (int pass = 0; pass < 2; pass++) {
			// Each pass adds a quad of four vertices. Because a and c are opposite corners, their
			// midpoint is the decal's centre, and a to b is one side of length decalSize.
			Vector3 a = GL.vertices[pass * 4], b = GL.vertices[pass * 4 + 1], c = GL.vertices[pass * 4 + 2];
			Near(new Vector3(0.25f, 0.75f, 0.1f), (a + c) / 2);
			Assert.Equal(receiver.decalSize, Vector3.Distance(a, b), 4);
		}
	}

	[Fact]
	public void DripDrawsTheTextureBackShiftedDownAndStopsWhenOff() {
		DecalReceiver receiver = Receiver(true);
		receiver.dripSpeed = 3;
		Host.Frame();
		Assert.Equal(12, GL.vertices.Count);
		// Vertices 8 to 11 form a third quad: the texture centred at 0.5 and lowered by
		// dripSpeed/60 = 0.05.
		Near(new Vector3(0.5f, 0.5f - 3f / 60, 0.1f), (GL.vertices[8] + GL.vertices[10]) / 2);
		Assert.Same(receiver.renderer.material.mainTexture, RenderTexture.active);

		receiver.drip = false;
		Host.Frame();
		// Once drip is off, the next frame records no vertices at all.
		Assert.Empty(GL.vertices);
	}
}

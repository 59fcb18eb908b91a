/*
 * Tests the camera scripts by placing a camera and a target, stepping frames, and comparing the
 * camera's position or facing with where each script is expected to put it. Eased scripts are
 * checked twice: after one frame, to show the move is only partial, and after a run, to show it
 * settles.
 */
using UnityEngine;
using Xunit;

public class CameraTests : EngineTest
{
	/// <summary>
	/// Gives the unit vector from one transform to the other, which is the forward a camera has
	/// when it looks straight at the target.
	/// </summary>
	static Vector3 Towards(Transform from, Transform to) {
		return (to.position - from.position).normalized;
	}

	[Fact]
	public void CameraTempSitsTwentyBehindTheTarget() {
		CameraTemp cam = Make("Camera").AddComponent<CameraTemp>();
		cam.follow = Make("Target", 1, 2, 3).transform;
		Host.Frame();
		// The target is at (1, 2, 3), and 20 behind it on z is (1, 2, 3 − 20) = (1, 2, −17).
		Near(new Vector3(1, 2, -17), cam.transform.position);
	}

	[Fact]
	public void SmoothFollowEasesToItsHeightBehindTheTargetAndLooksAtIt() {
		SmoothFollow cam = Make("Camera", 0, 0, -10).AddComponent<SmoothFollow>();
		cam.target = Make("Target").transform;
		Host.Frame();
		Assert.InRange(cam.transform.position.y, 0.01f, 1);
		Run(5);
		Near(new Vector3(0, 5, -10), cam.transform.position);
		Near(Towards(cam.transform, cam.target), cam.transform.forward);

		// With no target, the camera must stay where it was put, so one frame leaves it at (7, 7,
		// 7).
		cam.target = null;
		cam.transform.position = new Vector3(7, 7, 7);
		Host.Frame();
		Near(new Vector3(7, 7, 7), cam.transform.position);
	}

	[Fact]
	public void SmoothFollow2EasesBehindTheTargetOnItsOwnAxis() {
		SmoothFollow2 cam = Make("Camera", 0, 0, -5).AddComponent<SmoothFollow2>();
		cam.target = Make("Target").transform;
		// Euler(0, 90, 0) turns the target's forward from +z to +x, so 3 behind it is (−3, 0, 0).
		cam.target.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame();
		Assert.True(Vector3.Distance(new Vector3(-3, 0, 0), cam.transform.position) > 0.5f);
		Run(3);
		Near(new Vector3(-3, 0, 0), cam.transform.position);
		Near(Towards(cam.transform, cam.target), cam.transform.forward);

		cam.smoothRotation = true;
		cam.transform.rotation = Quaternion.identity;
		Host.Frame();
		float angle = Quaternion.Angle(cam.transform.rotation, Quaternion.Euler(0, 90, 0));
		Assert.InRange(angle, 1, 89);
	}

	[Fact]
	public void SmoothLookAtTurnsEasedOrAtOnce() {
		SmoothLookAt cam = Make("Camera").AddComponent<SmoothLookAt>();
		cam.target = Make("Target", 10, 0, 0).transform;
		Host.Frame();
		float angle = Quaternion.Angle(cam.transform.rotation, Quaternion.Euler(0, 90, 0));
		Assert.InRange(angle, 1, 89);

		cam.smooth = false;
		Host.Frame();
		Near(Vector3.right, cam.transform.forward);
	}

	[Fact]
	public void GameCameraMarksTheNearestPointEveryThreeTenths() {
		GameCamera cam = Make("Camera").AddComponent<GameCamera>();
		GameObject near = Make("Near"), far = Make("Far", 10, 0);
		near.AddComponent<Renderer>();
		far.AddComponent<Renderer>();
		cam.camPoints = new[] { near.transform, far.transform };
		cam.follow = Make("Follow", 1, 0).transform;
		cam.debugColor = new Material();
		cam.normalColor = new Material();
		// Run(0.05) is 3 frames, too early for a mark. After 6 more frames, Near is 1 from Follow
		// against 9 for Far, and it gets debugColor.
		Run(0.05f);
		Assert.NotSame(cam.debugColor, near.renderer.material);
		Run(0.1f);
		Assert.Same(cam.debugColor, near.renderer.material);
		Assert.Same(cam.normalColor, far.renderer.material);

		cam.follow.position = new Vector3(9, 0, 0);
		Run(0.3f);
		Assert.Same(cam.normalColor, near.renderer.material);
		Assert.Same(cam.debugColor, far.renderer.material);

		// At 2000, Far is still the nearer point (1990 against 2000), and the run must write
		// nothing to the error stream.
		cam.follow.position = new Vector3(2000, 0, 0);
		Run(0.3f);
		Assert.Same(cam.normalColor, far.renderer.material);
		Assert.Equal("", Errors);
	}
}

/*
 * Tests drive small gameplay behaviours through the engine test host and check their effects after
 * simulated frames or seconds. Each test builds its own objects with Make or Box, sets input where
 * needed, then advances time with Run or Host.Frame. The helpers Cube, Fire and Snapper build
 * shared setups for the shooting and wall-snapping tests.
 */
using UnityEngine;
using Xunit;

public class SmallBehaviourTests : EngineTest
{
	[Fact]
	public void RotateTurnsThirtyDegreesASecondAboutZ() {
		Rotate rotate = Make("Spinner").AddComponent<Rotate>();
		Run(1);
		Assert.Equal(30, rotate.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void TimeScaleSlowsWhatMovesByDeltaTime() {
		Make("Time").AddComponent<TimeScale>().timeScale = 0.1f;
		GameObject faller = Make("Faller");
		faller.AddComponent<FallTest>();
		// One frame runs before y is sampled, so the check covers only the following second: at
		// scale 0.1 the object should drop 0.5.
		Host.Frame();
		float y = faller.transform.position.y;
		Run(1);
		Assert.Equal(y - 0.5f, faller.transform.position.y, 3);
	}

	[Fact]
	public void FallTestsFallAlongTheirOwnOrTheCubesDownAxis() {
		GameObject own = Make("Own"), other = Make("Other"), cube = Make("Cube");
		// Turning 180 degrees about z flips the object's down axis to up, so after one second at 5
		// units it should be at (0, 5, 0).
		own.transform.rotation = Quaternion.Euler(0, 0, 180);
		own.AddComponent<FallTest>();
		// The cube's down axis turned 90 degrees about z points along +x, so the second faller
		// should move to (5, 0, 0).
		cube.transform.rotation = Quaternion.Euler(0, 0, 90);
		other.AddComponent<FallTest2>().cube = cube;
		Run(1);
		Near(new Vector3(0, 5, 0), own.transform.position);
		Near(new Vector3(5, 0, 0), other.transform.position);
	}

	[Fact]
	public void PlayerFlipTestRotatesThePlayerOnFire1() {
		PlayerFlipTest flip = Make("Flipper").AddComponent<PlayerFlipTest>();
		flip.player = Make("Hero").transform;
		flip.rotation = new Vector3(0, 0, 180);
		Input.Set("Fire1", 1);
		Host.Frame();
		Near(new Vector3(0, 0, 180), flip.player.eulerAngles);
		Assert.Contains("Flipping Hero (0.0, 0.0, 180.0) degrees", Log);
	}

	[Fact]
	public void ParticleBurstSetsMaxEmissionOnAnyFire1() {
		GameObject go = Make("Burst");
		ParticleBurst burst = go.AddComponent<ParticleBurst>();
		burst.thisParticle = go.AddComponent<ParticleEmitter>();
		Host.Frame();
		Assert.Equal(0, burst.thisParticle.maxEmission);
		// A negative axis value also counts as firing, which is why -1 is used here.
		Input.Set("Fire1", -1);
		Host.Frame();
		Assert.Equal(500, burst.thisParticle.maxEmission);
	}

	[Fact]
	public void RayToPlaneGivesTheDistanceAlongTheRay() {
		// A ray from z = -10 along +z should reach the plane through the origin after 10 units.
		Assert.Equal(10, Helpers.DistanceRayPlane(new Ray(new Vector3(0, 0, -10), Vector3.forward), Vector3.forward, 0), 4);
		Assert.Equal(5, RaytoPlane.DistanceRayPlane(new Ray(Vector3.zero, Vector3.up), Vector3.up, 5), 4);
	}

	[Fact]
	public void AParallelRayGivesMinusOne() {
		Ray ray = new Ray(Vector3.zero, Vector3.right);
		Assert.Equal(-1, Helpers.DistanceRayPlane(ray, Vector3.forward, 3));
		Assert.Equal(-1, RaytoPlane.DistanceRayPlane(ray, Vector3.up, 3));
	}

	[Fact]
	public void ShipManagerLoadsAndRuns() {
		GameObject go = Make("Manager");
		go.AddComponent<ShipManager>();
		Run(0.5f);
		Assert.True(go);
		Assert.Empty(Errors);
	}

	static cubeControls Cube() {
		cubeControls cube = Box("Player", 0, 0, 1, 1).AddComponent<cubeControls>();
		cube.rotateSpeed = 0;
		// The prefab is tagged Bullet and placed at y = 100, away from the player.
		GameObject prefab = Box("Bullet", 0, 100, 0.2f, 0.2f);
		prefab.tag = "Bullet";
		cube.projectile = prefab.AddComponent<Rigidbody>();
		return cube;
	}

	static Rigidbody Fire() {
		Input.Set("Fire1", 1);
		Host.Frame(0.02f);
		Input.Set("Fire1", 0);
		// The prefab also carries the Bullet tag, so the last tagged object is taken as the newest
		// shot.
		GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");
		return (Rigidbody)bullets[bullets.Length - 1].GetComponent(typeof(Rigidbody));
	}

	[Fact]
	public void CubeControlsMovesEachStepAndFiresForward() {
		cubeControls cube = Cube();
		cube.rotateSpeed = 10;
		Input.Set("Horizontal", 1);
		Input.Set("Vertical", -1);
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		// Each 0.02 step moves one unit per axis, so two steps give (2, -2, 0). Rotation advances
		// 10 degrees per step, giving 20.
		Near(new Vector3(2, -2, 0), cube.transform.position);
		Assert.Equal(20, cube.transform.eulerAngles.z, 3);
		Input.Set("Horizontal", 0);
		Input.Set("Vertical", 0);

		Rigidbody shot = Fire();
		Assert.Equal("Bullet(Clone)", shot.name);
		Near(new Vector3(0, 0, 250), shot.velocity);
		Host.Frame(0.02f);
		// At 250 units a second, a 0.02 step should move the shot 5 units from the cube's
		// position.
		Near(new Vector3(2, -2, 5), shot.transform.position);
	}

	[Fact]
	public void AShotIgnoresThePlayerAndTheOtherBullets() {
		cubeControls cube = Cube();
		cube.shotPower = 0;
		Rigidbody first = Fire();
		Host.Frame(0.02f);
		Near(Vector3.zero, first.transform.position);
		Rigidbody second = Fire();
		// The second shot spawns at the origin, so the first is moved to overlap it. Neither
		// should push the other.
		first.transform.position = new Vector3(0.1f, 0, 0);
		Host.Frame(0.02f);
		Near(new Vector3(0.1f, 0, 0), first.transform.position);
		Near(Vector3.zero, second.transform.position);
	}

	static Transform Snapper() {
		Make("Camera", 0, 0, -10).AddComponent<Camera>().gameObject.tag = "MainCamera";
		Box("Wall", 0, 0, 10, 10);
		SnapToWalls snap = Make("Snap").AddComponent<SnapToWalls>();
		snap.cube = Make("Cube", 0, 0, -50).transform;
		return snap.cube;
	}

	[Fact]
	public void SnapToWallsPutsTheCubeWhereTheMouseRayHits() {
		Transform cube = Snapper();
		// The ray from this point should hit the wall's near face, putting the cube at z = -0.5.
		Input.mousePosition = new Vector3(400, 300, 0);
		Host.Frame();
		Near(new Vector3(0, 0, -0.5f), cube.position);
	}

	[Fact]
	public void WhenTheMouseRayMissesTheCubeStays() {
		Transform cube = Snapper();
		Host.Frame();
		Near(new Vector3(0, 0, -50), cube.position);
	}
}

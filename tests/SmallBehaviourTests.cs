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
		Host.Frame();
		float y = faller.transform.position.y;
		Run(1);
		Assert.Equal(y - 0.5f, faller.transform.position.y, 3);
	}

	[Fact]
	public void FallTestsFallAlongTheirOwnOrTheCubesDownAxis() {
		GameObject own = Make("Own"), other = Make("Other"), cube = Make("Cube");
		own.transform.rotation = Quaternion.Euler(0, 0, 180);
		own.AddComponent<FallTest>();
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
		Input.Set("Fire1", -1);
		Host.Frame();
		Assert.Equal(500, burst.thisParticle.maxEmission);
	}

	[Fact]
	public void RayToPlaneGivesTheDistanceAlongTheRay() {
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
}

/*
 * Tests the ship scripts: moving in each mode, turning, wrapping at the edges, and keeping the
 * ship through a level load. Asteroid is checked for its log lines and GUI labels. Ship sets
 * acceleration 1 and dampening 0.9, with limits high enough not to interfere.
 */
using UnityEngine;
using Xunit;

public class ShipTests : EngineTest
{
	static ship Ship(float x = 0, float z = 0) {
		ship s = Make("Ship", x, 0, z).AddComponent<ship>();
		s.shipAcceleration = 1;
		s.shipDampening = 0.9f;
		s.maxSpeed = 100;
		s.maxVelocity = 100;
		s.shipRotation = 90;
		return s;
	}

	[Fact]
	public void ShipThrustsAlongItsFacingTurnsAndShowsItsSpeed() {
		ship s = Ship();
		s.modeAsteroids = true;
		s.transform.rotation = Quaternion.Euler(0, 0, -90);
		Input.Set("Vertical", 1);
		Input.Set("Horizontal", 1);
		Host.Frame();
		Assert.True(s.transform.position.x > 0.01f);
		Assert.Equal(0, s.transform.position.y, 4);
		// Starting at −90° (270°) and turning at 90° a second for 1/60 s gives 270 − 1.5 = 268.5.
		Assert.Equal(268.5f, s.transform.eulerAngles.z, 2);
		Assert.True(float.Parse(Assert.Single(GUI.labels), System.Globalization.CultureInfo.InvariantCulture) > 0);
	}

	[Theory]
	[InlineData(false, 0.015f)]
	[InlineData(true, 0.3f)]
	public void TranslateAndSetPositionModesMoveAlongTheShip(bool setPosition, float step) {
		ship s = Ship();
		s.modeTranslate = !setPosition;
		s.modeSetPosition = setPosition;
		Input.Set("Vertical", 1);
		Host.Frame();
		// The expected steps are 0.015 = 0.9 × 1/60 and 0.3 = 0.9 × 20/60.
		Assert.Equal(step, s.transform.position.y, 4);
	}

	[Fact]
	public void TheShipWrapsAtTheEdges() {
		ship a = Ship(41, 32), b = Ship(-41, -32);
		Host.Frame();
		// From x = 41, z = 32 the ship wraps to −40, −31, and the mirrored start wraps to 40, 31.
		Near(new Vector3(-40, 0, -31), a.transform.position);
		Near(new Vector3(40, 0, 31), b.transform.position);
	}

	[Fact]
	public void ShipControlSurvivesALevelLoad() {
		Application.levels = new[] { "title", "level1" };
		GameObject go = Make("Ship");
		ShipControl control = go.AddComponent<ShipControl>();
		control.modeSetPosition = true;
		control.shipDampening = 1;
		control.maxSpeed = 100;
		control.maxVelocity = 100;
		GameObject other = Make("Other");
		Host.Frame();
		Application.LoadLevel("level1");
		// The load destroys the other object, but the ship's object must survive.
		Assert.False(other);
		Assert.True(go);
		Input.Set("Vertical", 1);
		Host.Frame();
		// With dampening 1, one frame moves the ship 20/60.
		Assert.Equal(20f / 60, go.transform.position.y, 4);
	}

	[Fact]
	public void AsteroidLogsAndLabelsThePositions() {
		GameObject shipObject = Make("Ship", 0, 0, 5);
		Asteroid asteroid = Make("Asteroid", 3, 4, 5).AddComponent<Asteroid>();
		asteroid.ship = shipObject;
		Host.Frame();
		// The distance is 5 because the points differ by 3 and 4 at the same z.
		Assert.Contains("(3.0, 4.0, 5.0)\n(0.0, 0.0, 5.0)\n5\n", Log.Replace("\r", ""));
		Assert.Equal(new[] { "Ship Position = (0.0, 0.0, 5.0)", "Asteroid Position = (3.0, 4.0, 5.0)" }, GUI.labels);

		asteroid.debugOutput = false;
		Host.Frame();
		Assert.Empty(GUI.labels);
	}
}

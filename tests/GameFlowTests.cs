/*
 * Tests moving between levels. Clicking the GUI start button, calling SetLevel, falling below a
 * threshold and walking into an exit or door each load a level. After each step the test checks
 * Application.loadedLevelName, the captured log or a count kept by the Host.levelLoaded hook.
 */
using UnityEngine;
using Xunit;

public class GameFlowTests : EngineTest
{
	public GameFlowTests() {
		// The level order is title, level1, level2, and the tests use these names.
		Application.levels = new[] { "title", "level1", "level2" };
	}

	// Presses and releases the left mouse button at a point in GUI coordinates (y down).
	static void Click(float x, float y) {
		// Screen y grows upward, so a GUI y of 50 becomes Screen.height − 50.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.SetMouseButton(0, false);
		Host.Frame();
	}

	static void TitleScreen(string level) {
		Application.LoadLevel(level);
		GameObject managers = Make("Managers");
		managers.AddComponent<LevelManager>();
		managers.AddComponent<GUIManager>();
		Host.Frame();
	}

	[Fact]
	public void StartButtonOnTheTitleLoadsLevel1() {
		TitleScreen("title");
		Click(60, 50);
		Assert.Contains("You clicked the start button!", Log);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void ClickOutsideTheButtonOrAwayFromTheTitleLoadsNothing() {
		TitleScreen("title");
		Click(200, 50);
		Assert.DoesNotContain("You clicked", Log);
		Assert.Equal("title", Application.loadedLevelName);

		TitleScreen("level1");
		Click(60, 50);
		Assert.Contains("You clicked the start button!", Log);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void SetLevelLoadsTheNamedLevelAndTheNewScenesManagerTakesOver() {
		Application.LoadLevel("level1");
		LevelManager first = Make("First").AddComponent<LevelManager>();
		LevelManager second = Make("Second").AddComponent<LevelManager>();
		LevelManager next = null;
		// The hook creates a manager in the newly loaded scene, the way that scene's own manager
		// would appear.
		Host.levelLoaded = name => next = Make("Next").AddComponent<LevelManager>();
		Host.Frame();
		Assert.Same(first, LevelManager.instance);
		// Assert.False on the object shows that the second manager's GameObject was destroyed, so
		// only one instance remains.
		Assert.False(second.gameObject);

		first.SetLevel("level2");
		Assert.Equal("level2", Application.loadedLevelName);
		Host.Frame();
		Assert.Same(next, LevelManager.instance);
	}

	[Fact]
	public void FromTheLastLevelSetLevelStartsAgainAtTheTitle() {
		Application.LoadLevel("level2");
		LevelManager manager = Make("Manager").AddComponent<LevelManager>();
		Host.Frame();
		manager.SetLevel("level1");
		Assert.Contains("There are no more levels, starting again", Log);
		Assert.Equal("title", Application.loadedLevelName);
	}

	static GameObject Faller(float y) {
		Application.LoadLevel("level1");
		Make("Manager").AddComponent<LevelManager>();
		GameObject player = Make("Player", 0, y);
		// In the first test the player stands exactly at −10, so being on the threshold already
		// counts as fallen and the level reloads on the first frame.
		player.AddComponent<FallThreshold>().fallThreshold = -10;
		return player;
	}

	[Fact]
	public void FallingToTheThresholdReloadsTheLevel() {
		GameObject player = Faller(-10);
		int loads = 0;
		Host.levelLoaded = name => loads++;
		Host.Frame();
		Assert.Equal(1, loads);
		Assert.False(player);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void AboveTheThresholdNothingHappensUntilTheNextCheck() {
		GameObject player = Faller(0);
		int loads = 0;
		Host.levelLoaded = name => loads++;
		// The player is moved below after frame 30, nothing loads through frame 54, and one load
		// happens by frame 63: the threshold is checked now and then, not on every frame.
		Run(0.5f);
		player.transform.position = new Vector3(0, -20, 0);
		Run(0.4f);
		Assert.Equal(0, loads);
		Run(0.15f);
		Assert.Equal(1, loads);
	}

	// A box moving right at 5 units a second, into whatever stands at x = 3.
	static void Mover() {
		Box("Mover", 0, 0, 1, 1).AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
	}

	[Fact]
	public void EnteringTheExitGoesToItsLevel() {
		Application.LoadLevel("level1");
		Make("Manager").AddComponent<LevelManager>();
		GameObject exit = Box("Exit", 3, 0, 1, 1);
		exit.AddComponent<Exit>().goToLevel = "level2";
		Mover();
		// The box edges meet when Mover's centre reaches x = 2, after 0.4 s at 5 units a second,
		// well inside Run(1).
		Host.Frame();
		// The test never sets isTrigger here, so Exit must make its own collider a trigger.
		Assert.True(exit.collider.isTrigger);
		Run(1);
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void EnteringTheDoorLoadsItsLevel() {
		Application.LoadLevel("level1");
		GameObject door = Box("Door", 3, 0, 1, 1);
		door.collider.isTrigger = true;
		door.AddComponent<Door>().dir = "title";
		Mover();
		Run(1);
		Assert.Equal("title", Application.loadedLevelName);
	}
}

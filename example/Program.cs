// Starts the game on the stand-in engine, doing the host's part: it loads the title, fills each
// level with what its scripts need (scenes are not written), runs frames and, standing in for the
// player's hands, clicks the start button, draws a mirror line in level1 and runs to the exit.
using System;
using UnityEngine;

class Program
{
	/// <summary>
	/// loads counts level loads; frame counts frames since the last load, because Fill sets it back
	/// to 0 on every load.
	/// </summary>
	static int loads, frame;
	static PlayerControl player;

	static void Main() {
		Host.levelLoaded = Fill;
		Application.levels = new[] { "title", "level1", "level2" };
		Application.LoadLevel("title");
		// Stops ten frames after the fourth load: title, level1, level2, then the title again,
		// since level2's exit leads to the title; 2000 frames cap the run if that never happens.
		for (int i = 0; i < 2000 && !(loads == 4 && frame == 10); i++) {
			Hands();
			Host.Frame();
			frame++;
			// After a title load, player still refers to the destroyed player of the last level,
			// which converts to false, so positions print only while a level is running.
			if (player && frame % 60 == 0) Console.WriteLine("Player at " + player.transform.position);
		}
	}

	static void Hands() {
		string level = Application.loadedLevelName;
		if (level == "title") {
			// GUI.Button reads y from the top, so this point is (60, 50) in GUI terms; the button
			// is held only on frame 10, and its release on frame 11 is the click.
			Input.mousePosition = new Vector3(60, Screen.height - 50, 0);
			Input.SetMouseButton(0, frame == 10);
		} else if (level == "level1" && frame <= 32) {
			// x stays at 250 until frame 10, then gains 15 per frame, reaching 550 at frame 30;
			// the button is held from frame 10 to 30, so the drag runs from x 250 to 550 at height
			// 360.
			Input.mousePosition = new Vector3(250 + Math.Max(0, frame - 10) * 15, 360, 0);
			Input.SetMouseButton(0, frame >= 10 && frame <= 30);
			if (frame == 32)
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("normal"))
					Console.WriteLine(go.name + " at " + go.transform.position);
		}
		// From frame 40 on, the Horizontal value stays at 1; Fill sets it back to 0 at each load.
		if (level != "title" && frame == 40) Input.Set("Horizontal", 1);
	}

	static void Fill(string level) {
		Console.WriteLine("Loaded level " + level);
		loads++;
		frame = 0;
		Input.Set("Horizontal", 0);
		GameObject camera = Make("Main Camera", 0, 2);
		camera.transform.position = new Vector3(0, 2, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Make("Level Manager", 0, 0).AddComponent<LevelManager>();
		if (level == "title") {
			Make("GUI", 0, 0).AddComponent<GUIManager>();
			return;
		}
		Box("Floor", 0, -0.5f, 30, 1);
		// level1 exits to level2, and any other level exits to the title.
		Box("Exit", 6, 1, 1, 2).AddComponent<Exit>().goToLevel = level == "level1" ? "level2" : "title";

		GameObject body = Make("Player", -5, 1);
		body.transform.localScale = new Vector3(1, 2, 1);
		body.AddComponent<CharacterController>();
		player = body.AddComponent<PlayerControl>();
		player.runSpeed = 5;
		player.jumpImpulse = 10;
		player.gravity = 20;
		player.groundedGravity = 1;
		player.releaseSpeed = 3;
		player.playerAnimation = body.AddComponent<Animation>();
		player.particleSkid = body.AddComponent<ParticleEmitter>();
		player.particleLand = body.AddComponent<ParticleEmitter>();
		body.AddComponent<FallThreshold>();
		// Only level1 gets the mirror and the two objects tagged normal that Hands prints on frame
		// 32.
		if (level != "level1") return;

		GameObject line = Make("Mirror", 0, 0);
		line.AddComponent<LineRenderer>();
		DrawLine draw = line.AddComponent<DrawLine>();
		draw.lineStart = Make("Line Start", 0, 0).transform;
		draw.lineEnd = Make("Line End", 0, 0).transform;
		draw.planePos = line;
		Mirror mirror = line.AddComponent<Mirror>();
		mirror.start = draw.lineStart;
		mirror.end = draw.lineEnd;
		Make("Lamp", 0, 5).tag = "normal";
		Make("Crate", -2, 1).tag = "normal";
	}

	/// <summary>
	/// Every object gets a Renderer, so Host sends OnWillRenderObject to its scripts each frame.
	/// </summary>
	static GameObject Make(string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Box(string name, float x, float y, float width, float height) {
		GameObject go = Make(name, x, y);
		go.transform.localScale = new Vector3(width, height, 1);
		go.AddComponent<Collider>();
		return go;
	}
}

/*
 * Tests the player scripts on boxes from the stub physics. PlayerControl moves a
 * CharacterController, while Platformer2d, _Platformer2d and MirrorPlayer move Rigidbodies. The
 * tests set input axes, step frames, and then check position, state, animation, particle counts,
 * GUI labels or log lines. Some contacts are handed straight to OnCollisionEnter instead of coming
 * from the physics.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
	// Stands on a floor whose top is at y = 0 and ends at x = 10; its centre rests at y = 1.
	static PlayerControl Player(float x) {
		Box("Floor", -10, -0.5f, 40, 1);
		// Starting at 1.2, the player drops 0.2 before landing, and the first run checks that
		// landing.
		GameObject go = Make("Player", x, 1.2f);
		go.transform.localScale = new Vector3(1, 2, 1);
		go.AddComponent<CharacterController>();
		PlayerControl player = go.AddComponent<PlayerControl>();
		player.runSpeed = 5;
		player.jumpImpulse = 10;
		player.gravity = 20;
		player.groundedGravity = 1;
		player.releaseSpeed = 3;
		player.playerAnimation = go.AddComponent<Animation>();
		player.particleSkid = go.AddComponent<ParticleEmitter>();
		player.particleLand = go.AddComponent<ParticleEmitter>();
		return player;
	}

	static void Press(string button) {
		// Holds the button for one frame and releases it for the next, so a press is seen once.
		Input.Set(button, 1);
		Host.Frame();
		Input.Set(button, 0);
		Host.Frame();
	}

	static float Top(PlayerControl player, bool holdJump) {
		Input.Set("Jump", 1);
		Host.Frame();
		Input.Set("Jump", holdJump ? 1 : 0);
		float top = 0;
		// Over 90 frames (1.5 s), keeps the highest centre seen during the jump.
		for (int i = 0; i < 90; i++) {
			Host.Frame();
			top = Math.Max(top, player.transform.position.y);
		}
		Input.Set("Jump", 0);
		Host.Frame();
		return top;
	}

	[Fact]
	public void PlayerControlLandsRunsAndJumpsTwice() {
		PlayerControl player = Player(0);
		Run(0.5f);
		Assert.Equal(1, player.transform.position.y, 3);
		Assert.Equal(1, player.particleLand.particleCount);
		Assert.True(player.playerAnimation.IsPlaying("idle"));

		Input.Set("Horizontal", -1);
		Run(0.5f);
		// 0.5 s at runSpeed 5 is 2.5 to the left.
		Assert.InRange(player.transform.position.x, -2.6f, -2.4f);
		Near(-Vector3.right, player.transform.right);
		Assert.True(player.playerAnimation.IsPlaying("run"));
		Input.Set("Horizontal", 0);

		Press("Jump");
		Assert.True(player.playerAnimation.IsPlaying("jump up"));
		Press("Jump");
		Assert.True(player.playerAnimation.IsPlaying("double jump"));
		Run(0.2f);
		Assert.True(player.playerAnimation.IsPlaying("free fall"));
		float y = player.transform.position.y;
		Press("Jump");
		Assert.True(player.playerAnimation.IsPlaying("free fall"));
		// A third press in the air must not lift the player.
		Assert.True(player.transform.position.y < y);

		Run(1);
		Assert.Equal(2, player.particleLand.particleCount);
		Press("Jump");
		Assert.True(player.playerAnimation.IsPlaying("jump up"));
	}

	[Fact]
	public void ReleasingJumpEarlyOrACeilingCutsTheJumpShort() {
		PlayerControl player = Player(0);
		Run(0.5f);
		// The held range brackets 1 + 10²/(2·20) = 3.5, the peak for impulse 10 under gravity 20.
		Assert.InRange(Top(player, true), 3.3f, 3.6f);
		Assert.InRange(Top(player, false), 1.2f, 1.6f);

		// The ceiling's underside is at 2.5, so the 2-tall player's centre can rise only to 1.5.
		Box("Ceiling", 0, 3, 4, 1);
		Assert.InRange(Top(player, true), 1.4f, 1.51f);
		Assert.Equal(1, player.transform.position.y, 3);
	}

	[Fact]
	public void AtAnEdgeThePlayerTeetersTowardIt() {
		PlayerControl player = Player(7);
		// The edge trigger spans x 9 to 10, over the floor's last unit.
		GameObject edge = Box("Edge", 9.5f, 1, 1, 2);
		edge.collider.isTrigger = true;
		edge.AddComponent<Edge>();
		Run(0.5f);
		Assert.False(player.onEdge);

		Input.Set("Horizontal", 1);
		// 0.35 s at 5 units a second moves the player 1.75, to about x = 8.75, where its right
		// side at 9.25 is inside the trigger.
		Run(0.35f);
		Input.Set("Horizontal", 0);
		Host.Frame();
		Assert.True(player.onEdge);
		Assert.Same(edge.transform, player.edge);
		Assert.True(player.playerAnimation.IsPlaying("teeter"));
		Run(1);
		Assert.Equal(9.5f, player.transform.position.x, 2);
		Assert.Equal(1, player.transform.position.y, 3);

		Input.Set("Horizontal", -1);
		Run(0.5f);
		Assert.False(player.onEdge);
	}

	// A body that falls onto a floor whose top is at y = 0, as an inspector would set it up.
	static GameObject Body(Type script) {
		Box("Floor", 0, -0.5f, 40, 1);
		GameObject go = Box("Player", 0, 1.5f, 1, 2);
		go.AddComponent<Rigidbody>();
		// dynamic sets the fields by name, so one helper serves every script type; a script
		// without one of these fields throws at run time.
		dynamic body = go.AddComponent(script);
		body.playerModel = Make("Model").transform;
		body.playerAnimation = go.AddComponent<Animation>();
		body.particleSkid = go.AddComponent<ParticleEmitter>();
		body.particleLand = go.AddComponent<ParticleEmitter>();
		return go;
	}

	static Collision Contact(string colliderName) {
		// The collider sits far from the floor, so the physics never touches it; the tests vary
		// only its name.
		Collider collider = Make(colliderName, 100, 100).AddComponent<Collider>();
		return new Collision { contacts = new[] { new ContactPoint { thisCollider = collider, otherCollider = collider } } };
	}

	[Fact]
	public void Platformer2dLandsRunsAndJumps() {
		GameObject go = Body(typeof(Platformer2d));
		Platformer2d body = (Platformer2d)go.GetComponent(typeof(Platformer2d));
		body.debugOutput = true;
		Run(1);
		Assert.Equal(State.Ground, body.currentState);
		Assert.Equal(1, go.transform.position.y, 3);
		Assert.Contains("Current State = Ground", GUI.labels);
		Assert.Equal(4, GUI.labels.Count);

		Input.Set("Horizontal", -1);
		Run(0.5f);
		Assert.True(go.transform.position.x < -2);
		Assert.Equal(1, go.transform.position.y, 3);
		Near(-Vector3.right, body.playerModel.right);
		Input.Set("Horizontal", 0);

		// The wall's centre is 1 to the left, so its right side meets the player's left side
		// exactly. Zero overlap is within touchDistance and counts as a contact.
		GameObject wall = Box("Wall", go.transform.position.x - 1, 1, 1, 2);
		Host.Frame(0.02f);
		wall.transform.position += new Vector3(-5, 0, 0);
		Host.Frame(0.02f);
		Assert.Equal(State.Ground, body.currentState);

		// Lifting the body 2 off the floor must switch the state to Air within one frame.
		go.transform.position += new Vector3(0, 2, 0);
		Host.Frame(0.02f);
		Assert.Equal(State.Air, body.currentState);
		Run(1);
		Assert.Equal(State.Ground, body.currentState);
		Input.Set("Jump", 1);
		Host.Frame(0.02f);
		Assert.Equal(State.Air, body.currentState);
		Assert.True(body.playerAnimation.IsPlaying("jump up"));
		Assert.True(go.transform.position.y > 1);
	}

	[Fact]
	public void ATopColliderContactPushesThePlatformerDown() {
		GameObject go = Body(typeof(Platformer2d));
		Platformer2d body = (Platformer2d)go.GetComponent(typeof(Platformer2d));
		Run(1);
		body.OnCollisionEnter(Contact("TopCollider"));
		Input.Set("Jump", 1);
		Host.Frame(0.02f);
		Assert.Equal(State.Air, body.currentState);
		Host.Frame(0.02f);
		Assert.True(((Rigidbody)go.GetComponent(typeof(Rigidbody))).velocity.y < 0);
	}

	[Fact]
	public void SharedPlatformerPrintsEveryContact() {
		GameObject go = Body(typeof(_Platformer2d));
		Run(1);
		Assert.Contains("Player hit Floor", Log);
		Assert.Equal(1, go.transform.position.y, 3);
		_Platformer2d body = (_Platformer2d)go.GetComponent(typeof(_Platformer2d));
		body.OnCollisionEnter(Contact("TopCollider"));
		Assert.Contains("Hit Ceiling", Log);
		body.OnCollisionEnter(Contact("LeftCollider"));
		Assert.Contains("Hit Wall", Log);
	}

	[Fact]
	public void MirrorPlayerFallsAndLogsItsContacts() {
		Box("Floor", 0, -0.5f, 40, 1);
		Box("Trigger", 0, 1.5f, 20, 0.5f).collider.isTrigger = true;
		GameObject go = Box("Player", 0, 3, 1, 1);
		go.AddComponent<Rigidbody>();
		go.AddComponent<MirrorPlayer>().speed = 10;
		Input.Set("Horizontal", 1);
		Run(0.3f);
		// Speed 10 for 0.3 s gives x = 3 while the body is still falling.
		Assert.InRange(go.transform.position.y, 2.4f, 2.7f);
		Assert.Equal(3, go.transform.position.x, 3);
		Run(0.7f);
		// The whole log must be exactly these three lines; \r is removed so the check also holds
		// with Windows line endings.
		Assert.Equal("2\n1\nA\n", Log.Replace("\r", ""));
		Input.Set("Horizontal", 0);
		float x = go.transform.position.x;
		Run(0.1f);
		Assert.Equal(x, go.transform.position.x, 3);
	}
}

/*
 * Drives single game scripts by hand, setting their fields, calling Start and Update, and checking
 * positions, facing, tilt, score and the level asked for. The engine's state is static, so the
 * constructor resets it before each test.
 */
using System;
using UnityEngine;
using Xunit;

// One class, so that the tests share the engine's static state one at a time.
public class GameTests {
	public GameTests() {
		GameObject.live.Clear();
		Application.levelAsked = null;
		Application.loadedLevel = 0;
		Time.deltaTime = 0.02f;
		// Called twice so that both the held and the previous keys are empty and no key reads as
		// just released.
		Input.SetKeys();
		Input.SetKeys();
	}

	static GameObject Place(string name, float x, float y) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// The object is named after the script's type, which the enemy contact later looks up with
	/// nameof(Control).
	/// </summary>
	static T Spawn<T>(float x, float y) where T : MonoBehaviour, new() => Place(typeof(T).Name, x, y).AddComponent<T>();

	static GameObject Player(float x, float y) => Place("Player", x, y);

	// Runs frames as the engine does: the keys held, then the script's Update.
	static void Run(int frames, string keys, Action update) {
		for (int i = 0; i < frames; i++) {
			// The same keys are held on every frame of a run, so a key reads as "down" only on the
			// first frame.
			Input.SetKeys(Array.ConvertAll(keys.ToCharArray(), c => c.ToString()));
			update();
		}
	}

	static float Tilt(Control c) => 2 * MathF.Atan2(c.transform.rotation.z, c.transform.rotation.w) * 180 / MathF.PI;

	[Fact]
	public void HoldingWFallsSlower() {
		var player = Spawn<Control>(0, 0);
		player.Start();
		Run(10, "w", player.Update);
		// Ten frames of w at 0.02 seconds leave y at -0.1, which is 0.01 a frame.
		Assert.Equal(-0.1f, player.transform.position.y, 4);
	}

	[Theory]
	[InlineData("a", -1)]
	[InlineData("d", 1)]
	public void SteeringTiltsAndTheTiltResets(string key, int side) {
		var player = Spawn<Control>(0, 0);
		Run(1, key, player.Update);
		// Holding the key is expected to tilt the player 23 then 45 degrees and move x past 0.08
		// on that key's side. Releasing it brings the tilt to 22 and then 0.
		Assert.Equal(side * 23, Tilt(player), 2);
		Run(1, key, player.Update);
		Assert.Equal(side * 45, Tilt(player), 2);
		Assert.True(side * player.transform.position.x > 0.08f);
		Run(1, "", player.Update);
		Assert.Equal(side * 22, Tilt(player), 2);
		Run(1, "", player.Update);
		Assert.Equal(0, Tilt(player), 2);
	}

	[Fact]
	public void ContactsEatExitOrDieAndIgnoreOtherTags() {
		var player = Spawn<Control>(0, 0);
		player.nextRoom = "Room2";
		// Name and tag are the same, so Find by the tag shows whether the contact destroyed the
		// object.
		Collision2D Touch(string tag) => new Collision2D(new GameObject(tag) { tag = tag });
		player.OnCollisionEnter2D(Touch("Food"));
		Assert.Null(GameObject.Find("Food"));
		Assert.Equal(1, player.score);
		player.OnCollisionEnter2D(Touch("Wall"));
		Assert.NotNull(GameObject.Find("Wall"));
		Assert.Equal(1, player.score);
		Assert.Null(Application.levelAsked);
		// Exit also scores a point, and it asks for the level by the name in nextRoom.
		player.OnCollisionEnter2D(Touch("Exit"));
		Assert.Equal(2, player.score);
		Assert.Equal("Room2", Application.levelAsked);
		// With level 3 loaded, touching an Enemy destroys the player's object and asks for index 3
		// again.
		Application.loadedLevel = 3;
		player.OnCollisionEnter2D(Touch("Enemy"));
		Assert.Null(GameObject.Find(nameof(Control)));
		Assert.Equal(3, Application.levelAsked);
	}

	[Fact]
	public void CameraHoldsItsHeightThenEasesBelowThePlayer() {
		var cam = Spawn<CameraFall>(0, 0);
		cam.player = Player(20, -10);
		cam.Start();
		// With the player 20 to the right, one frame closes 0.2 of the x gap, which is 1%. y holds
		// at 0 for 161 frames and first moves on the 162nd.
		Run(1, "", cam.Update);
		Assert.Equal(0.2f, cam.transform.position.x, 4);
		Run(160, "", cam.Update);
		Assert.Equal(0, cam.transform.position.y);
		Run(1, "", cam.Update);
		Assert.Equal(-0.13f, cam.transform.position.y, 4);
		// A movement key slows the follow to 0.8% of the gap toward 2 below; inside x of 9.8 the
		// camera drifts back toward 0.
		cam.player.transform.position = new Vector3(0, -10, 0);
		Run(1, "w", cam.Update);
		Vector3 before = cam.transform.position;
		Run(1, "", cam.Update);
		// For example, from y = -1 this expects -1 + (-11)·0.008 = -1.088. The player is at x 0,
		// so x keeps 0.99 of its value.
		Assert.Equal(before.y + (-12 - before.y) * 0.008f, cam.transform.position.y, 4);
		Assert.Equal(before.x * 0.99f, cam.transform.position.x, 4);
	}

	[Fact]
	public void ChaserMovesOnlyWhileThePlayerIsNearItsSpawn() {
		var player = Player(3, 0);
		var chaser = Spawn<ChasePlayer>(0, 0);
		chaser.speed = 5;
		chaser.playerName = "Player";
		chaser.playerDistRadius = 4;
		chaser.Start();
		chaser.Update();
		// Speed 5 over 0.02 seconds moves the chaser 0.1 toward the player.
		Assert.Equal(0.1f, chaser.transform.position.x, 4);
		// 4.05 from the spawn, though only 3.95 from the chaser.
		player.transform.position = new Vector3(4.05f, 0, 0);
		chaser.Update();
		// The chaser holds still, so its range is measured from the spawn point.
		Assert.Equal(0.1f, chaser.transform.position.x, 4);
	}

	[Fact]
	public void PatrolTurnsAtEachEnd() {
		var enemy = Spawn<MoveDeath>(1, 0);
		enemy.leftEnd = -1;
		enemy.rightEnd = 1;
		enemy.speed = 5;
		enemy.Start();
		// Each frame moves 0.1. The expected 2 after eleven frames and then 0.5 after fifteen
		// more, which is 1.5 to the left, put the turn at x = 2.
		enemy.Update();
		Assert.Equal(-1, enemy.transform.localScale.x);
		Run(10, "", enemy.Update);
		Assert.Equal(2, enemy.transform.position.x, 4);
		Assert.Equal(1, enemy.transform.localScale.x);
		Run(15, "", enemy.Update);
		Assert.Equal(0.5f, enemy.transform.position.x, 4);
	}

	[Fact]
	public void NearbyPatrolWaitsForThePlayer() {
		var player = Player(10, 0);
		var enemy = Spawn<MoveDeathNearby>(0, 0);
		enemy.leftEnd = -1;
		enemy.rightEnd = 1;
		enemy.speed = 5;
		enemy.playerName = "Player";
		enemy.playerDistRadius = 3;
		enemy.Start();
		// The player is 10 away with a radius of 3, so the enemy stays at 0, yet its scale is
		// already set to -1.
		Run(2, "", enemy.Update);
		Assert.Equal(0, enemy.transform.position.x);
		Assert.Equal(-1, enemy.transform.localScale.x);
		player.transform.position = new Vector3(2, 0, 0);
		enemy.Update();
		Assert.Equal(0.1f, enemy.transform.position.x, 4);
		// 3.05 from the spawn, though only 2.95 from the enemy.
		player.transform.position = new Vector3(3.05f, 0, 0);
		enemy.Update();
		// Unlike the chaser, this enemy keeps moving, so its range is measured from where it
		// stands now.
		Assert.Equal(0.2f, enemy.transform.position.x, 4);
	}
}

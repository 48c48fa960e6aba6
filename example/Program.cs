// Example host: does the Unity engine's part for the game's scripts (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Scripts are updated in the order they are added here, and the status line skips the first two,
// so the player's Control must come first and the camera second.
var scripts = new List<MonoBehaviour>();
// Holds the objects overlapping the player in the last frame, so that a contact raises
// OnCollisionEnter2D only on the frame it begins.
var touching = new List<GameObject>();
Control control = null;
CameraFall cam = null;
int frames = 0;

GameObject Make(string name, string tag, float x, float y) {
	var o = new GameObject(name) { tag = tag };
	o.transform.position = new Vector3(x, y, 0);
	return o;
}

T Add<T>(T script) where T : MonoBehaviour {
	scripts.Add(script);
	return script;
}

// Empties the live objects and both lists, then builds the same room whatever level was asked.
// Start runs only once every object exists, so a script that finds the player by name can find it.
void Build() {
	GameObject.live.Clear();
	scripts.Clear();
	touching.Clear();
	var player = Make("Player", "Player", 0, 0);
	control = Add(player.AddComponent<Control>());
	control.nextRoom = "Room2";
	cam = Add(Make("Camera", "Untagged", 0, 0).AddComponent<CameraFall>());
	cam.player = player;
	Make("Food", "Food", -1.5f, -2);
	Make("Food", "Food", 1.5f, -6);
	Make("Exit", "Exit", -1.5f, -24);
	var patrol = Add(Make("MoveDeath", "Enemy", 0, -18).AddComponent<MoveDeath>());
	patrol.leftEnd = -3;
	patrol.rightEnd = 3;
	patrol.speed = 2;
	var nearby = Add(Make("MoveDeathNearby", "Enemy", -4, -10).AddComponent<MoveDeathNearby>());
	nearby.leftEnd = -2;
	nearby.rightEnd = 2;
	nearby.speed = 2;
	nearby.playerName = "Player";
	nearby.playerDistRadius = 4;
	var chase = Add(Make("ChasePlayer", "Enemy", 4, -13).AddComponent<ChasePlayer>());
	chase.speed = 1;
	chase.playerName = "Player";
	chase.playerDistRadius = 5;
	foreach (dynamic s in scripts) {
		s.Start();
	}
}

string At(Transform t) => $"({t.position.x:0.00}, {t.position.y:0.00})";

// Each frame stands for a fixed 0.02 seconds.
Time.deltaTime = 0.02f;
Build();
string line;
// Each line is a set of keys and a frame count. For example, "wa 10" holds w and a for ten frames
// and "- 5" holds nothing. A line with fewer than two words is skipped, and a count that is not a
// whole number throws.
while ((line = Console.ReadLine()) != null) {
	string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (parts.Length < 2) {
		continue;
	}
	string[] keys = parts[0] == "-" ? new string[0] : parts[0].Select(c => c.ToString()).ToArray();
	for (int n = int.Parse(parts[1]); n > 0; n--) {
		// The previous frame's keys become the ones "held before", so a key held for a whole line
		// is "down" only on its first frame.
		Input.SetKeys(keys);
		frames++;
		foreach (dynamic s in scripts) {
			// Scripts whose object was destroyed are not updated.
			if (GameObject.live.Contains(s.gameObject)) {
				s.Update();
			}
		}
		Vector3 p = control.transform.position;
		// A contact is any Food, Exit or Enemy within 1 on both axes. For example, Food at (-1.5,
		// -2) touches a player at (-1, -2.5).
		var now = GameObject.live.Where(o => o.tag is "Food" or "Exit" or "Enemy"
			&& Math.Abs(o.transform.position.x - p.x) < 1 && Math.Abs(o.transform.position.y - p.y) < 1).ToList();
		foreach (var o in now.Except(touching)) {
			if (GameObject.live.Contains(control.gameObject)) {
				// An earlier contact in this frame may have destroyed the player, and then the
				// remaining contacts are dropped.
				control.OnCollisionEnter2D(new Collision2D(o));
			}
		}
		touching = now;
		// A level asked for in this frame is loaded after it. A name leaves loadedLevel as it was,
		// and any frames left in the line run in the rebuilt room.
		if (Application.levelAsked != null) {
			Console.WriteLine("Level " + Application.levelAsked);
			if (Application.levelAsked is int index) {
				Application.loadedLevel = index;
			}
			Application.levelAsked = null;
			Build();
		}
	}
	// The tilt is 2·atan2(z, w) in degrees. For example, z = sin 22.5° and w = cos 22.5° gives 45.
	var t = control.transform.rotation;
	Console.Write($"frame {frames} player {At(control.transform)} tilt {2 * Math.Atan2(t.z, t.w) * 180 / Math.PI:0} score {control.score} camera {At(cam.transform)}");
	foreach (var s in scripts.Skip(2)) {
		Console.Write($" {s.gameObject.name} {At(s.transform)} scale {s.transform.localScale.x}");
	}
	Console.WriteLine();
}

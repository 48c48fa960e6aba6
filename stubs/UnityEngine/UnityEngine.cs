// A plain stand-in for the Unity engine, which can't be had here: only the members the game's
// scripts call, plus what a host needs to drive them. Not the engine, and not a copy of it.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dist = Distance(current, target);
			if (dist <= maxDistanceDelta || dist == 0) {
				return target;
			}
			return current + (target - current) * (maxDistanceDelta / dist);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	// Turns only about z: this is a 2D game.
	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Quaternion rot = new Quaternion { w = 1 };

		// Setting the rotation normalises it, as the engine keeps only unit rotations.
		public Quaternion rotation {
			get { return rot; }
			set {
				float n = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				rot = new Quaternion { x = value.x / n, y = value.y / n, z = value.z / n, w = value.w / n };
			}
		}

		// Moves in the object's own space, turned by its rotation.
		public void Translate(float x, float y, float z) {
			float cos = rot.w * rot.w - rot.z * rot.z, sin = 2 * rot.w * rot.z;
			position += new Vector3(x * cos - y * sin, x * sin + y * cos, z);
		}

		public void Rotate(Vector3 eulers) {
			float half = eulers.z * MathF.PI / 360;
			float s = MathF.Sin(half), c = MathF.Cos(half);
			rot = new Quaternion { z = rot.w * s + rot.z * c, w = rot.w * c - rot.z * s };
		}
	}

	public class GameObject {
		// The objects not destroyed; the host clears it to load a level.
		public static readonly List<GameObject> live = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();

		public GameObject(string name) {
			this.name = name;
			live.Add(this);
		}

		public static GameObject Find(string name) => live.Find(o => o.name == name);

		public T AddComponent<T>() where T : MonoBehaviour, new() => new T { gameObject = this };
	}

	public class MonoBehaviour {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public static void Destroy(GameObject obj) {
			GameObject.live.Remove(obj);
		}
	}

	public class Collision2D {
		public GameObject gameObject;

		public Collision2D(GameObject other) {
			gameObject = other;
		}
	}

	public static class Input {
		static string[] held = { }, was = { };

		// Sets the keys held in the next frame.
		public static void SetKeys(params string[] keys) {
			was = held;
			held = keys;
		}

		public static bool GetKey(string name) => Array.IndexOf(held, name) >= 0;
		public static bool GetKeyDown(string name) => GetKey(name) && Array.IndexOf(was, name) < 0;
		public static bool GetKeyUp(string name) => !GetKey(name) && Array.IndexOf(was, name) >= 0;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static int loadedLevel;
		// The level asked for in this frame (an index or a name), for the host to load after it.
		public static object levelAsked;

		public static void LoadLevel(int index) {
			levelAsked = index;
		}

		public static void LoadLevel(string name) {
			levelAsked = name;
		}
	}
}

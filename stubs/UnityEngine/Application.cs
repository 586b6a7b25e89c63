// A plain stand-in for the Unity engine: levels and the player loop, which the host steps one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static List<GameObject> scene = new();
		public static Action[] levels;
		public static bool quitting;
		public static int loadedLevel;
		internal static List<Object> dead = new();
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
		static int pending = -1;
		static bool inFrame;

		// Loaded between frames: at once from the host, at the frame's end from a script.
		public static void LoadLevel(int index) {
			pending = index;
			if (!inFrame) {
				Load();
			}
		}

		public static void Quit() {
			// Quit only saves PlayerPrefs and raises a flag for the host loop; Unity's Quit ends
			// the player.
			PlayerPrefs.Save();
			quitting = true;
		}

		static void Load() {
			foreach (var g in scene) {
				g.destroyed = true;
			}
			scene.Clear();
			routines.Clear();
			loadedLevel = pending;
			pending = -1;
			levels[loadedLevel]();
			foreach (var b in Scripts()) {
				b.Send("Awake");
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() => scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.gameObject.activeSelf);

		public static void Step() {
			inFrame = true;
			Input.frame++;
			float dt = Time.deltaTime;
			foreach (var b in Scripts().Where(b => !b.started)) {
				b.started = true;
				b.Send("Start");
			}
			Physics2D.Step(dt);
			foreach (var b in Scripts().Where(b => b.started)) {
				b.Send("Update");
			}
			Time.time += dt;
			foreach (var r in routines.ToList().Where(r => r.at <= Time.time)) {
				routines.Remove(r);
				Run(r.owner, r.routine);
			}
			foreach (var o in dead) {
				o.destroyed = true;
				scene.Remove(o as GameObject);
			}
			dead.Clear();
			inFrame = false;
			if (pending >= 0) {
				Load();
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine) {
			if (!owner.gameObject.destroyed && routine.MoveNext()) {
				routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float timeScale = 1, time;
		/// <summary>
		/// A fixed sixtieth of a second times timeScale, where Unity measures each real frame.
		/// </summary>
		public static float deltaTime => timeScale / 60;
	}
}

// A plain stand-in for the Unity engine: input that the host sets, the camera, and ints saved to a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		internal static int frame;
		static Dictionary<string, (bool held, int at)> buttons = new();

		// Held or released by the host; GetButtonDown and GetButtonUp see the change in the next frame only.
		public static void SetButton(string name, bool held) {
			if (GetButton(name) != held) {
				buttons[name] = (held, frame + 1);
			}
		}

		public static bool GetButton(string name) => buttons.TryGetValue(name, out var b) && b.held;
		public static bool GetButtonDown(string name) => GetButton(name) && buttons[name].at == frame;
		public static bool GetButtonUp(string name) => buttons.TryGetValue(name, out var b) && !b.held && b.at == frame;
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, where these follow the screen.
		/// </summary>
		public int pixelWidth = 1280, pixelHeight = 720;

		public static Camera main => Application.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unit = 2 * orthographicSize / pixelHeight;
			var c = transform.position;
			return new Vector3(c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, c.z + p.z);
		}
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints => ints ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new();

		public static void SetInt(string key, int value) => Ints[key] = value;
		public static int GetInt(string key) => Ints.TryGetValue(key, out var v) ? v : 0;
		public static void Save() => File.WriteAllLines(file, Ints.Select(p => p.Key + "=" + p.Value));
	}
}

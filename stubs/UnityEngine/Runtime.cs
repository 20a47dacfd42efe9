// Stand-in for Unity's engine: time, input, scenes, saved settings, animators, audio and the log.
// Sounds and log lines go to the player's log, standard error; nothing is rendered.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		/// <summary>The frame's step times timeScale; in FixedUpdate, the fixed step, which runs on game time.</summary>
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { Return = 13, Escape = 27 }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		/// <summary>The frame's touches and the keys that went down on it, set by the host.</summary>
		public static Touch [] touches = new Touch [0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
	}

	public static class Application {
		public static int loadedLevel;

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			Engine.nextScene = index;
		}

		public static void Quit () {
			Engine.quit = true;
		}

		/// <summary>Nothing is rendered, so the file is a blank placeholder.</summary>
		public static void CaptureScreenshot (string filename, int superSize) {
			File.WriteAllBytes (filename, new byte [0]);
		}
	}

	/// <summary>Kept in a file in the working folder, so that progress survives a restart.</summary>
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () => !File.Exists (path) ? new Dictionary<string, int> () :
			File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]));

		public static int GetInt (string key) => Read ().TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value) {
			var prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.Error.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	/// <summary>Keeps the bools that the scripts set, so that the screen can tell an open dialog.</summary>
	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			System.Console.Error.WriteLine ("sound: " + clip.name);
		}
	}
}

// Stand-in for the Unity engine (a host that is not rebuilt): time, saved settings, keys, the
// application, audio, animation and cameras, with only the members that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly Dictionary<string, int> saved = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => saved.TryGetValue (key, out int value) ? value : defaultValue;
		public static void SetInt (string key, int value) {
			saved [key] = value;
		}
	}

	public enum KeyCode { None, R, Escape }

	public static class Input {
		internal static KeyCode down, up;

		public static bool GetKeyDown (KeyCode key) => key == down;
		public static bool GetKeyUp (KeyCode key) => key == up;
	}

	public static class Application {
		public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene ().buildIndex;

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
		public static void Quit () {
			Engine.quit = true;
		}
		public static void LoadLevel (int index) {
			SceneManagement.SceneManager.LoadScene (index);
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class SerializeField : Attribute { }

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>The clip played last, until Stop.</summary>
		public AudioClip clip;

		/// <summary>
		/// Unlike Unity, whose PlayOneShot leaves the clip property unchanged, this stores the
		/// played clip in clip and ignores volumeScale.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale) {
			this.clip = clip;
		}
		public void Stop () {
			clip = null;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class Camera : Behaviour { }

	public class Sprite : Object { }
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		float fill = 1;
		public Sprite sprite;
		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp (value, 0, 1);
		}
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour { }
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	/// <summary>A load takes place at the end of the frame; static fields stay.</summary>
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) {
			Engine.pending = sceneBuildIndex;
		}
		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.scene };
	}
}

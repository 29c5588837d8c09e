// Stand-in for the Unity engine (UnityEngine): values, assets, animation, audio, preferences and
// the platform as the game's scripts call them; what a device would report is set by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Mathf {
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public struct Rect {
		public float x, y, width, height;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Korean, Spanish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
	}

	public static class Screen {
		public static int width { get; set; }
		public static int height { get; set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Application {
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bubble-game-data")).FullName; }
		}
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
		public static void OpenURL(string url) {
			Host.OpenedURLs.Add(url);
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() {}
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources {
		public static Object Load(string path, Type systemTypeInstance) {
			return Host.Assets.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
		public static void UnloadUnusedAssets() {}
	}

	public static class Debug {
		public static void Log(object message) { Host.Logs.Add(message.ToString()); Console.Error.WriteLine(message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogException(Exception e) { Log("Exception: " + e); }
	}

	public static class GUI {
		// Nothing is drawn here; the text comes back unchanged.
		public static string TextField(Rect position, string text) { return text; }
	}

	public sealed class Sprite : Object {}
	public sealed class Font : Object {}
	public sealed class AudioClip : Object {}
	public sealed class TextAsset : Object {
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public sealed class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip lastPlayed { get; private set; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public sealed class AnimationEvent {
		public float time;
		public string functionName;
	}

	public sealed class AnimationClip : Object {
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); events.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	public sealed class Animation : Behaviour {
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		readonly Queue<AnimationClip> queue = new Queue<AnimationClip>();
		AnimationClip current;
		float clipTime;
		int nextEvent;

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
		public bool Play(string animation) {
			if (!clips.TryGetValue(animation, out AnimationClip clip)) {
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			queue.Clear();
			Begin(clip);
			return true;
		}
		public void PlayQueued(string animation) {
			if (current == null) Play(animation);
			else if (clips.TryGetValue(animation, out AnimationClip clip)) queue.Enqueue(clip);
		}
		public void Stop() { current = null; queue.Clear(); }
		void Begin(AnimationClip clip) { current = clip; clipTime = 0f; nextEvent = 0; }

		// A frame of play: events whose time is passed are sent to this object's components.
		internal void Advance(float dt) {
			if (current == null || !enabled || !gameObject.activeInHierarchy) return;
			AnimationClip clip = current;
			clipTime += dt;
			while (current == clip && nextEvent < clip.events.Count && clip.events[nextEvent].time <= clipTime + 1e-4f) {
				gameObject.SendMessage(clip.events[nextEvent++].functionName);
			}
			if (current == clip && clipTime >= clip.length - 1e-4f) {
				if (queue.Count > 0) Begin(queue.Dequeue());
				else current = null;
			}
		}
	}

	public sealed class Animator : Behaviour {
		public string playedState { get; private set; }
		public void Play(string stateName) { playedState = stateName; }
	}
}

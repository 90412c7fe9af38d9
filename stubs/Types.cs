// Stand-in for the engine, not the engine: its value types, time, input, screen, GUI and sound.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3 (1f, 0f, 0f); } }
		public static Vector3 left { get { return new Vector3 (-1f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override string ToString ()
		{
			return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public void Normalize ()
		{
			float m = magnitude;
			if (m > 0f) {
				x /= m;
				y /= m;
			}
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Mathf {

		public const float Infinity = float.PositiveInfinity;

		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return Math.Min (Math.Max (value, min), max); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
	}

	public static class Random {

		static System.Random random = new System.Random ();

		public static float value { get { return (float)random.NextDouble (); } }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	// Set by the host.
	public static class Screen {
		public static int width, height;
	}

	public static class Input {

		// Set by the host: the mouse, whether Fire1 (the mouse button, the only button here) is held,
		// and the touches.
		public static Vector3 mousePosition;
		public static bool fire1;
		public static Touch[] touches = new Touch[0];
		internal static bool held, wasHeld;

		public static int touchCount { get { return touches.Length; } }
		public static bool GetButtonDown (string buttonName) { return held && !wasHeld; }
		public static bool GetButton (string buttonName) { return held; }
		public static bool GetButtonUp (string buttonName) { return wasHeld && !held; }

		// At a frame's start: the button as it is in this frame; the first touch also moves the mouse
		// and holds the button until it ends.
		internal static void Step ()
		{
			wasHeld = held;
			held = fire1 || touchCount > 0 && touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled;
			if (touchCount > 0)
				mousePosition = touches[0].position;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	// There are no scene files: LoadLevel records the level's name, Quit that the player quit.
	public static class Application {

		public static RuntimePlatform platform;
		public static string loadedLevelName { get; internal set; }
		public static bool quit { get; internal set; }

		public static void Quit ()
		{
			quit = true;
		}

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
	}

	public enum TextAnchor { UpperLeft }

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI {

		// What Label drew in this frame, for the host to read.
		public static List<string> labels = new List<string> ();

		public static void Label (Rect position, string text, GUIStyle style)
		{
			labels.Add (text);
		}
	}

	// The clips are blank placeholders: one played is over at once.
	public class AudioSource : Component {

		public bool isPlaying { get { return false; } }

		public void Play ()
		{
		}
	}

	public class ParticleSystem : Component {
	}
}

// Stand-in for the Unity engine's value types, assets and services that the scripts call: vectors,
// textures, sprites, the canvas, the console, time, input, player preferences and audio.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>
	/// A blank texture of the given size.
	/// </summary>
	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			return new Sprite { texture = texture };
		}
	}

	/// <summary>
	/// Nothing is drawn here, so a layout pass does nothing.
	/// </summary>
	public class Canvas : MonoBehaviour {
		public static void ForceUpdateCanvases() { }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message, Object context) { Console.WriteLine("Error: " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static KeyCode[] keysDown = new KeyCode[0];
		public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(keysDown, key) >= 0; }
	}

	/// <summary>
	/// Kept in memory for the life of the program.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class AudioClip : Object { }

	/// <summary>
	/// No device plays here: the source counts the clips it was given.
	/// </summary>
	public class AudioSource : MonoBehaviour {
		public bool mute;
		public int oneShotsPlayed;
		public void PlayOneShot(AudioClip clip) { oneShotsPlayed++; }
	}
}

// Stand-in for the Unity engine (UnityEngine, 4.x API): the components, art and services the game
// calls. Nothing is drawn or heard: sounds, music and URLs print a line through Host.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// Always 100 pixels per unit, about the pivot the game passes: the centre.
	public class Sprite : Object
	{
		public Rect rect;
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool enabled = true;
	}

	public class Collider2D : Component
	{
		internal Vector2 size;

		public bool OverlapPoint(Vector2 point)
		{
			Vector3 c = transform.position;
			return Math.Abs(point.x - c.x) <= size.x / 2 && Math.Abs(point.y - c.y) <= size.y / 2;
		}
	}

	// Takes the size of the sprite its object shows when it is added.
	public class BoxCollider2D : Collider2D
	{
		internal override void Added()
		{
			SpriteRenderer r = GetComponent<SpriteRenderer>();
			if (r != null && r.sprite != null) size = new Vector2(r.sprite.rect.width / 100, r.sprite.rect.height / 100);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;

		internal void Step(float seconds)
		{
			velocity = velocity + new Vector2(0, -9.81f) * gravityScale * seconds;
			transform.position = transform.position + (Vector3)(velocity * seconds);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		// Only the zero direction the game casts: the active collider of a layer in the mask that holds
		// the point, the lowest z first.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject g in GameObject.all)
			{
				Collider2D c = g.collider2D;
				if (c != null && g.activeInHierarchy && (layerMask & 1 << g.layer) != 0 && c.OverlapPoint(origin)
					&& (hit.collider == null || g.transform.position.z < hit.transform.position.z))
					hit = new RaycastHit2D { collider = c, point = origin };
			}
			return hit;
		}
	}

	// Orthographic, about its position; screen pixels start at the bottom left.
	public class Camera : Component
	{
		public static Camera main { get; private set; }
		public float orthographicSize = 5;

		internal override void Added() { main = this; }

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return transform.position + new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1000; } }
		public static int height { get { return 800; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static Touch? touch;
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch.Value; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Host.Log("play: " + clip.name + (loop ? " (loop)" : "")); }

		public void Stop() { isPlaying = false; Host.Log("stop: " + clip.name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Log("sound: " + clip.name); }
	}

	// In memory, and written to the host's file, when it names one, at each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) values[line.Split(' ')[0]] = int.Parse(line.Split(' ')[1]);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? values[key] : defaultValue; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + " " + v.Value));
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) { Host.Log("url: " + url); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	// The Java side is the C# class of the same full name in stubs/Android/.
	public class AndroidJavaObject
	{
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		Type type;

		public AndroidJavaClass(string className) { type = Type.GetType(className); }

		public void CallStatic(string methodName, params object[] args) { type.GetMethod(methodName).Invoke(null, args); }

		public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }
	}
}

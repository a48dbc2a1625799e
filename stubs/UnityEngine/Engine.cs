// Stand-in for the Unity engine (UnityEngine), not the engine: time, settings, scenes, assets,
// input and ray casts, as the game's scripts call them. Nothing is drawn.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	/// <summary>
	/// Kept in memory for the run; a scene load leaves them as they are.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void Save() { }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Host.Load(index);
		}

		public static void Quit()
		{
			Host.quit = true;
		}

		public static void OpenURL(string url)
		{
			Host.openedURL = url;
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		/// <summary>
		/// Reads the file at that path, whatever its extension, from the Resources folder beside
		/// the build; null where there is none.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = Path.GetFileName(path);
			Texture2D texture = asset as Texture2D;
			if (texture != null)
			{
				byte[] png = File.ReadAllBytes(file);
				texture.width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
				texture.height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
			}
			return asset;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName)
		{
			float value;
			Host.axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetMouseButtonDown(int button) { return Host.mouseHeld && !Host.mouseHeldBefore; }
		public static bool GetMouseButton(int button) { return Host.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return !Host.mouseHeld && Host.mouseHeldBefore; }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled collider on an active object that the ray enters, each taken as a box
		/// about its object's position, as large as its scale; one that holds the start is not hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.MaxValue);
		}

		/// <summary>
		/// As above, for a collider entered within maxDistance of the start.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy))
			{
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled)
					continue;
				Vector3 half = g.transform.localScale / 2, min = g.transform.position - half, max = g.transform.position + half;
				float enter = 0, exit = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					inside &= o >= min[i] && o <= max[i];
					if (d == 0)
					{
						if (o < min[i] || o > max[i])
							exit = -1;
						continue;
					}
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}

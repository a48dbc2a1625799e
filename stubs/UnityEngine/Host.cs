// Stand-in for the Unity engine (UnityEngine), not the engine: the host's side of it. The host (the
// example, or a test) builds each scene that LoadLevel asks for, runs frames and sets the input;
// Application.platform, Screen's size and Input's mouse position and touches it sets where they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int resumeFrame;
			public float resumeAt;
		}

		/// <summary>
		/// Builds the objects of scene n; LoadLevel calls it once the old scene is gone.
		/// </summary>
		public static Action<int> buildScene;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool mouseHeld;
		internal static bool mouseHeldBefore;
		public static string openedURL;
		public static bool quit;
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		static int frameCount;

		/// <summary>
		/// A fresh engine: no scene, time from 0 at scale 1, no saved settings, no input.
		/// </summary>
		public static void Reset()
		{
			Clear();
			buildScene = null;
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.WindowsEditor;
			Screen.width = 800;
			Screen.height = 480;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			PlayerPrefs.values.Clear();
			axes.Clear();
			mouseHeld = mouseHeldBefore = quit = false;
			openedURL = null;
			Input.mousePosition = Vector3.zero;
			Input.touches = new Touch[0];
		}

		static void Clear()
		{
			foreach (GameObject g in GameObject.scene)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			GameObject.scene.Clear();
			invokes.Clear();
			routines.Clear();
			Time.timeSinceLevelLoad = 0;
		}

		internal static void Load(int level)
		{
			Clear();
			Application.loadedLevel = level;
			if (buildScene != null)
				buildScene(level);
		}

		/// <summary>
		/// One frame of step seconds: Start where due, Update, the Invokes and coroutines that are
		/// due (on scaled time), LateUpdate, OnGUI.
		/// </summary>
		public static void Frame(float step)
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			foreach (MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			Send("Update");
			foreach (Invocation i in invokes.ToArray())
				if (i.due <= Time.timeSinceLevelLoad && invokes.Remove(i) && !i.owner.destroyed)
					i.owner.Call(i.method);
			foreach (Routine r in routines.ToArray())
				if (r.resumeFrame <= frameCount && r.resumeAt <= Time.timeSinceLevelLoad && routines.Remove(r)
					&& !r.owner.destroyed && r.owner.gameObject.activeInHierarchy)
					Step(r);
			Send("LateUpdate");
			Send("OnGUI");
			mouseHeldBefore = mouseHeld;
		}

		public static void Run(float seconds, float step = 0.02f)
		{
			for (int n = (int)Math.Round(seconds / step); n > 0; n--)
				Frame(step);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return GameObject.scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
				.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Running().Where(b => b.started))
				b.Call(message);
		}

		/// <summary>
		/// Runs a coroutine to its next yield: WaitForSeconds waits on scaled time, anything else a frame.
		/// </summary>
		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait == null ? 0 : Time.timeSinceLevelLoad + wait.seconds;
			r.resumeFrame = frameCount + 1;
			routines.Add(r);
		}
	}
}

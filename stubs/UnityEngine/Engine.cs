// Stand-in for Unity's engine: scenes, application, input, camera, saved preferences and the host's controls. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Host
	{
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int pendingScene = -1, loadedScene = -1;

		public static string openedUrl;
		public static int storeReviews;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static Touch[] touches = new Touch[0];
		static bool mouseWasHeld;
		internal static bool mouseDown, mouseUp;
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>Registers a scene; its build index is the order of adding.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>The key counts as pressed down in the next frame only.</summary>
		public static void PressKey(KeyCode key)
		{
			keysPressed.Add(key);
		}

		internal static int SceneIndex(string name)
		{
			return scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
		}

		internal static void RequestScene(int index, object asked)
		{
			if (index < 0 || index >= scenes.Count) Debug.Log("Error: scene '" + asked + "' is not in the build.");
			else pendingScene = index;
		}

		static void LoadPendingScene()
		{
			if (pendingScene < 0) return;
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.keep && go.transform.parent == null) DestroyNow(go);
			}
			loadedScene = index;
			int first = objects.Count;
			loading = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) Refresh(go, false);
		}

		static void InputFrame()
		{
			mouseDown = mouseHeld && !mouseWasHeld;
			mouseUp = !mouseHeld && mouseWasHeld;
			mouseWasHeld = mouseHeld;
			keysDown = new HashSet<KeyCode>(keysPressed);
			keysPressed.Clear();
		}

		static void ResetInput()
		{
			mousePosition = Vector3.zero;
			mouseHeld = mouseWasHeld = mouseDown = mouseUp = false;
			touches = new Touch[0];
			keysPressed.Clear();
			keysDown.Clear();
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Host.platform; } }
		public static int loadedLevel { get { return Host.loadedScene; } }
		public static string loadedLevelName { get { return Host.loadedScene < 0 ? "" : Host.scenes[Host.loadedScene].Key; } }

		public static void LoadLevel(string name) { Host.RequestScene(Host.SceneIndex(name), name); }
		public static void LoadLevel(int index) { Host.RequestScene(index, index); }
		public static bool CanStreamedLevelBeLoaded(int index) { return index >= 0 && index < Host.scenes.Count; }

		public static void OpenURL(string url)
		{
			// Only prints and records the address, unlike Unity, which opens it in the browser or
			// the platform's handler.
			Console.WriteLine("Open URL: " + url);
			Host.openedUrl = url;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static Touch[] touches { get { return Host.touches; } }
		public static int touchCount { get { return Host.touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 ever reports a press, so the right and middle buttons always give false
		/// here, unlike Unity, which tracks them too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The screen size and the visible world area are fixed here, unlike Unity, which uses the
		/// real screen and the camera's size and projection.
		/// </summary>
		const float screenWidth = 1000, screenHeight = 500, viewWidth = 20, viewHeight = 10;

		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.activeInHierarchy && go.CompareTag("MainCamera")) return cam;
				}
				return null;
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 point)
		{
			return new Vector3(point.x / screenWidth, point.y / screenHeight, point.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 view = ScreenToViewportPoint(point);
			Vector3 p = transform.position;
			return new Vector3(p.x + (view.x - 0.5f) * viewWidth, p.y + (view.y - 0.5f) * viewHeight, point.z);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which writes them to disk so
		/// they survive a restart.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T fallback) { return values.TryGetValue(key, out object v) && v is T t ? t : fallback; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public bool isLoaded;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Application.LoadLevel(name); }

		public static Scene GetSceneByName(string name)
		{
			return new Scene { isLoaded = Host.loadedScene >= 0 && Host.loadedScene == Host.SceneIndex(name) };
		}
	}
}

namespace UnityEngine.iOS
{
	public static class Device
	{
		// The store's review prompt is a device service: asking is printed and counted for the host.
		public static bool RequestStoreReview()
		{
			Console.WriteLine("Store review asked for.");
			Host.storeReviews++;
			return true;
		}
	}
}

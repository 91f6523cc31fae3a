// Stand-in for Unity's engine: objects, components, the hierarchy and the script lifecycle. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keep = true;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Refresh(copy, true);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal bool activeSelfValue = true, keep;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, new Type[0]) { }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			Host.objects.Add(this);
			foreach (Type t in types)
			{
				if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent((Component)Activator.CreateInstance(t));
			}
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			Host.Refresh(this, true);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() where T : class
		{
			if (transform is T tr) return tr;
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(new T());
		}

		Component AddComponent(Component c)
		{
			// as Unity's inspector does, public strings, arrays and lists start empty, not null
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
			c.gameObject = this;
			components.Add(c);
			Host.Refresh(this, false);
			return c;
		}

		/// <summary>
		/// Unity's SendMessage, by default, logs an error when no script on the object has the
		/// method; this stub ignores a missing receiver silently.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					MethodInfo m = Host.FindMethod(mb.GetType(), methodName);
					if (m != null) Host.Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
				}
			}
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelfValue = activeSelfValue;
			if (parent != null) copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component c in components)
			{
				// Components are copied field by field, so in this stub a field that refers to the
				// original object or its children still points at them in the copy. Unity's
				// Instantiate redirects such references to the matching parts of the copy.
				Component cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }

		internal virtual Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour) Host.Refresh(gameObject, false);
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, isOn, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine };
			if (Host.Advance(c)) coroutines.Add(c);
			return c;
		}

		internal override Component Clone()
		{
			MonoBehaviour mb = (MonoBehaviour)base.Clone();
			mb.awoken = mb.isOn = mb.started = false;
			mb.coroutines = new List<Coroutine>();
			return mb;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Transform parent { get; private set; }

		public Vector3 position
		{
			// In this stub, world position is the parent's position plus localPosition, ignoring
			// the parent's rotation and scale; Unity applies both.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			// Angles are summed axis by axis here, which matches Unity only for rotations about z
			// alone; Unity composes rotations as quaternions.
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 up
		{
			get
			{
				double z = eulerAngles.z * Math.PI / 180;
				// Only the z angle is used here, while Unity's up follows the full rotation.
				return new Vector3((float)-Math.Sin(z), (float)Math.Cos(z), 0);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return parent == null ? 0 : parent.children.IndexOf(this); }

		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Vector3 worldAngles = eulerAngles;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			position = worldPosition;
			eulerAngles = worldAngles;
		}
	}

	public class RectTransform : Transform { }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static partial class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool loading;
		internal static double scaledTime;
		internal static int frameCount;
		static float fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null) Call(mb, m, null);
		}

		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				// as in Unity, a script's error is printed and the frame goes on
				Console.WriteLine("Error in " + mb.GetType().Name + "." + m.Name + ": " + e.InnerException);
			}
		}

		// Gives Awake, OnEnable and OnDisable to the scripts of an object (and its children) whose state has changed.
		internal static void Refresh(GameObject go, bool children)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				bool active = go.activeInHierarchy;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
				bool on = active && mb.enabled && !mb.destroyed;
				if (on && !mb.isOn)
				{
					mb.isOn = true;
					Call(mb, "OnEnable");
				}
				else if (!on && mb.isOn)
				{
					mb.isOn = false;
					Call(mb, "OnDisable");
				}
				if (!active) mb.coroutines.Clear();
			}
			if (children)
			{
				foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject, true);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				go.transform.destroyed = true;
				go.transform.SetParent(null);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb)
				{
					mb.coroutines.Clear();
					if (mb.isOn)
					{
						mb.isOn = false;
						Call(mb, "OnDisable");
					}
					if (mb.awoken) Call(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void FlushDestroys()
		{
			Object[] queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object obj in queue) DestroyNow(obj);
		}

		// Runs a coroutine up to its next yield; false once it has ended.
		internal static bool Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) return false;
			// Any yield other than WaitForSeconds resumes on the next frame in this stub, so a
			// yielded nested coroutine is not awaited; Unity waits for a yielded coroutine to
			// finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? scaledTime + w.seconds : 0;
			c.resumeFrame = frameCount + 1;
			return true;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour mb && mb.isOn) list.Add(mb);
				}
			}
			return list;
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.isOn && mb.started && !mb.destroyed) Call(mb, name);
			}
		}

		/// <summary>One frame of the player loop, of the given unscaled seconds.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			FlushDestroys();
			LoadPendingScene();
			frameCount++;
			InputFrame();
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.isOn && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			fixedTime += seconds * Time.timeScale;
			while (fixedTime >= 0.02f - 1e-5f)
			{
				fixedTime -= 0.02f;
				Time.deltaTime = 0.02f;
				CallAll("FixedUpdate");
				foreach (GameObject go in objects.ToArray())
				{
					Rigidbody2D body = go.GetComponent<Rigidbody2D>();
					if (body != null && go.activeInHierarchy) body.Step(0.02f);
				}
			}
			Time.deltaTime = seconds * Time.timeScale;
			scaledTime += Time.deltaTime;
			CallAll("Update");
			foreach (MonoBehaviour mb in Running())
			{
				foreach (Coroutine c in mb.coroutines.ToArray())
				{
					if (c.resumeFrame <= frameCount && c.resumeAt <= scaledTime + 1e-6 && mb.coroutines.Contains(c) && !Advance(c)) mb.coroutines.Remove(c);
				}
			}
			CallAll("LateUpdate");
			FlushDestroys();
		}

		/// <summary>Frames of 0.02 s until that much unscaled time has passed.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Frame();
		}

		/// <summary>Destroys every object, forgets the scenes, PlayerPrefs, input and what the host recorded.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			pendingScene = -1;
			loadedScene = -1;
			PlayerPrefs.DeleteAll();
			ResetInput();
			openedUrl = null;
			storeReviews = 0;
			platform = RuntimePlatform.LinuxPlayer;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Cursor.visible = true;
			fixedTime = 0;
		}
	}
}

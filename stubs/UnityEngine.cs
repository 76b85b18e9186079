// Stand-in for the Unity engine core (not the real UnityEngine): objects, components, transforms, lifecycle messages, coroutines, time, prefs, input, GUI and the frame loop `Engine`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// ---- attributes (markers only) ----

	[AttributeUsage(AttributeTargets.All)]
	public class HideInInspector : Attribute {}

	[AttributeUsage(AttributeTargets.All)]
	public class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.All)]
	public class ExecuteInEditMode : Attribute {}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped in this stub; Unity's HeaderAttribute keeps it in a public
		/// header field so the Inspector can draw it above the field.
		/// </summary>
		public HeaderAttribute(string header) {}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// min and max are ignored here; Unity's RangeAttribute stores them, and the Inspector
		/// shows the field as a slider clamped between them.
		/// </summary>
		public RangeAttribute(float min, float max) {}
	}

	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu) {}
	}

	// AddComponent adds the listed components first when the object lacks them
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type[] types;
		/// <summary>
		/// This stub has only a one-type constructor; Unity's RequireComponent also has
		/// constructors taking two or three types.
		/// </summary>
		public RequireComponent(Type a) { types = new Type[] { a }; }
	}

	// ---- object model ----

	public class Object
	{
		internal bool destroyed;
		internal string name_value = "";

		public string name
		{
			get
			{
				Component c = this as Component;
				if ((object)c != null) return (object)c.go != null ? c.go.name_value : "";
				return name_value;
			}
			set
			{
				Component c = this as Component;
				if ((object)c != null) { if ((object)c.go != null) c.go.name_value = value; }
				else name_value = value;
			}
		}

		public override string ToString()
		{
			if (destroyed) return "null";
			return name + " (" + GetType().FullName + ")";
		}

		// a destroyed object compares equal to null and is false, as in Unity
		public static bool operator ==(Object a, Object b)
		{
			bool a_null = ReferenceEquals(a, null) || a.destroyed;
			bool b_null = ReferenceEquals(b, null) || b.destroyed;
			if (a_null || b_null) return a_null && b_null;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		// at the end of this frame, or after t seconds of scaled time
		public static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			Engine.queue_destroy(obj, t);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.clone(original, true, position, rotation); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).go;
			if ((object)go == null) return;
			go.transform.root.gameObject.dont_destroy = true;
		}

		// components (or GameObjects) of active scene objects; the array's element type is the asked type
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
				{
					if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform transform_value;
		internal bool active_self = true;
		internal bool is_asset;
		internal bool dont_destroy;
		string tag_value = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") {}

		public GameObject(string name)
		{
			name_value = name;
			transform_value = (Transform)Engine.create_component(this, typeof(Transform));
			components.Add(transform_value);
			Engine.objects.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return transform_value; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return tag_value; }
			// Any string is accepted as a tag here, and null becomes "Untagged"; Unity throws when
			// the tag is not defined in the project's tag list.
			set { tag_value = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) { return tag_value == tag; }

		public bool activeSelf { get { return active_self; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active_self) return false;
				Transform p = transform_value.parent_value;
				return (object)p == null || p.go.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active_self == value) return;
			bool was = activeInHierarchy;
			active_self = value;
			bool now = activeInHierarchy;
			if (was == now) return;
			if (now) Engine.activate(this);
			else Engine.deactivate(this);
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return transform_value;
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type req in rc.types)
				{
					if (req != null && (object)GetComponent(req) == null) AddComponent(req);
				}
			}
			Component c = Engine.create_component(this, componentType);
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && !is_asset && !Engine.building && activeInHierarchy) Engine.wake(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T) return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		// depth first, itself first, active objects only unless includeInactive
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform_value.children)
			{
				T found = child.go.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			collect(found, includeInactive);
			return found.ToArray();
		}

		void collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
			{
				if (c is T) found.Add((T)(object)c);
			}
			foreach (Transform child in transform_value.children) child.go.collect(found, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// the method of that name on every MonoBehaviour of the object (disabled ones too)
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.destroyed) continue;
				MethodInfo m = Engine.pick(mb.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
				Engine.invoke(mb, m, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// active scene objects
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split(new char[] { '/' }, 2);
				foreach (GameObject go in Engine.objects)
				{
					if (go.name_value != parts[0] || !go.activeInHierarchy) continue;
					if (parts.Length == 1) return go;
					Transform t = go.transform_value.Find(parts[1]);
					if ((object)t != null && t.go.activeInHierarchy) return t.go;
				}
				return null;
			}
			foreach (GameObject go in Engine.objects)
			{
				if (go.name_value == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.tag_value == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.tag_value == tag && go.activeInHierarchy) found.Add(go);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[ThreadStatic] internal static GameObject constructing;
		internal GameObject go;
		internal bool awoken;
		internal bool started;
		internal bool live_enabled;

		public Component() { go = constructing; }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return (object)go != null ? go.transform_value : null; } }

		public bool CompareTag(string tag) { return go.CompareTag(tag); }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }

		public void SendMessage(string methodName) { go.SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }

		// stand-in hooks: each frame (before scripts' Update) and each fixed step, on components of active scene objects
		internal virtual void engine_update() {}
		internal virtual void engine_fixed_update() {}
	}

	public class Behaviour : Component
	{
		bool enabled_value = true;

		public bool enabled
		{
			get { return enabled_value; }
			set
			{
				if (enabled_value == value) return;
				enabled_value = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if ((object)mb != null) Engine.enabled_changed(mb);
			}
		}

		public bool isActiveAndEnabled { get { return enabled_value && (object)go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Engine.print_line(Debug.text(message)); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.start_coroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.pick(GetType(), methodName, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { Engine.convert(value, m.GetParameters()[0].ParameterType) };
			IEnumerator routine = (IEnumerator)m.Invoke(this, args);
			return Engine.start_coroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.owner == this && c.routine == routine) Engine.finish(c);
			}
		}

		// only coroutines started by name, as Unity does
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
			{
				if (c.owner == this && c.method_name == methodName) Engine.finish(c);
			}
		}

		public void Invoke(string methodName, float time) { Engine.add_invoke(this, methodName, time, -1f); }

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.InvokeEntry e in Engine.invokes)
			{
				if (e.owner == this && e.method == methodName) e.cancelled = true;
			}
		}
	}

	public enum Space { World = 0, Self = 1 }

	// local pose kept per transform; world values are derived up the parent chain on every read
	public class Transform : Component, IEnumerable
	{
		internal Vector3 local_position = Vector3.zero;
		internal Quaternion local_rotation = Quaternion.identity;
		internal Vector3 local_scale = Vector3.one;
		internal Transform parent_value;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local_position; } set { local_position = value; } }
		public Vector3 localScale { get { return local_scale; } set { local_scale = value; } }
		public Vector3 localEulerAngles { get { return local_rotation.eulerAngles; } set { local_rotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return (object)parent_value == null ? local_position : parent_value.TransformPoint(local_position); }
			set { local_position = (object)parent_value == null ? value : parent_value.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)parent_value == null ? local_rotation : parent_value.rotation * local_rotation; }
			set { local_rotation = (object)parent_value == null ? value : Quaternion.Inverse(parent_value.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale
		{
			get { return (object)parent_value == null ? local_scale : Vector3.Scale(parent_value.lossyScale, local_scale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public Transform parent
		{
			get { return parent_value; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, null) || p.destroyed) p = null;
			if (ReferenceEquals(p, parent_value)) return;
			for (Transform t = p; (object)t != null; t = t.parent_value)
			{
				if (ReferenceEquals(t, this)) return;
			}
			bool was = go.activeInHierarchy;
			Vector3 world_pos = position;
			Quaternion world_rot = rotation;
			Vector3 world_scale = lossyScale;
			if ((object)parent_value != null) parent_value.children.Remove(this);
			parent_value = p;
			if ((object)p != null)
			{
				p.children.Add(this);
				if (p.go.is_asset != go.is_asset) Engine.set_asset(go, p.go.is_asset);
			}
			if (worldPositionStays)
			{
				position = world_pos;
				rotation = world_rot;
				local_scale = (object)p == null ? world_scale : divide(world_scale, p.lossyScale);
			}
			bool now = go.activeInHierarchy;
			if (was && !now) Engine.deactivate(go);
			else if (!was && now) Engine.activate(go);
		}

		static Vector3 divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parent_value != null) t = t.parent_value;
				return t;
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// a direct child by name (inactive ones too); "a/b" walks down
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.go.name_value == part) { next = c; break; }
				}
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = local_rotation * Vector3.Scale(p, local_scale) + local_position;
			return (object)parent_value == null ? r : parent_value.TransformPoint(r);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if ((object)parent_value != null) p = parent_value.InverseTransformPoint(p);
			return divide(Quaternion.Inverse(local_rotation) * (p - local_position), local_scale);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? TransformDirection(translation) : translation);
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) local_rotation = local_rotation * q;
			else rotation = q * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude < 1e-12f) return;
			rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}

	// ---- coroutines and yields ----

	public class YieldInstruction {}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// a yielded enumerator: MoveNext answers keepWaiting each frame
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() {}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method_name;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int resume_frame;
		internal double wait_until = -1;
		internal AsyncOperation wait_op;
		internal Coroutine wait_co;
	}

	// a scene load: progress rises to 0.9 and stays there until allowSceneActivation
	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	// ---- time, log, prefs, application, screen ----

	public static class Time
	{
		internal static double time_d;
		internal static float frame_delta;
		internal static bool in_fixed;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		// scaled; fixedDeltaTime inside FixedUpdate
		public static float deltaTime { get { return in_fixed ? fixedDeltaTime : frame_delta; } }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get { return (float)time_d; } }
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		internal static string text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Engine.print_line(text(message)); }
		public static void LogError(object message) { Engine.error_line("Error: " + text(message)); }
	}

	// kept in a file (key<TAB>type<TAB>value a line), written on every change
	public static class PlayerPrefs
	{
		internal static string file = "playerprefs.txt";
		static Dictionary<string, object> data;

		static Dictionary<string, object> values
		{
			get
			{
				if (data == null) load();
				return data;
			}
		}

		internal static void load()
		{
			data = new Dictionary<string, object>();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = unescape(parts[0]);
				string value = unescape(parts[2]);
				if (parts[1] == "int") data[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[1] == "float") data[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else data[key] = value;
			}
		}

		static void save_file()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(escape(kv.Key) + "\t" + type + "\t" + escape(value));
			}
			File.WriteAllLines(file, lines);
		}

		static string escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t"); }

		static string unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c);
			}
			return b.ToString();
		}

		// the saved entries (for the host's `prefs`)
		public static Dictionary<string, object> entries() { return new Dictionary<string, object>(values); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; save_file(); }
		public static void SetFloat(string key, float value) { values[key] = value; save_file(); }
		public static void SetString(string key, string value) { values[key] = value ?? ""; save_file(); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
	}

	public static class Application
	{
		// the game's target unless the host sets another
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static int loadedLevel { get { return Engine.scene_index; } }

		/// <summary>
		/// This only logs the address; Unity's OpenURL hands it to the operating system to open.
		/// </summary>
		public static void OpenURL(string url) { Engine.print_line("open url: " + url); }

		/// <summary>
		/// This prints and sets quit_requested, which ends Engine.run before its frame count is
		/// reached, but the process keeps running; a Unity player exits the application.
		/// </summary>
		public static void Quit()
		{
			Engine.print_line("quit");
			Engine.quit_requested = true;
		}

		public static void LoadLevel(int index) { Engine.queue_load(index); }
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 800 whatever the display is; Unity reports the real screen
		/// or window size, in pixels.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		/// <summary>
		/// The value is only stored; in Unity, setting it changes when the device may dim the
		/// screen and sleep.
		/// </summary>
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		/// <summary>
		/// The value is only stored, and the screen stays as it was; in Unity, setting it rotates
		/// the screen.
		/// </summary>
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	// ---- input ----

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	// the host fills these fields
	public struct Touch
	{
		/// <summary>
		/// These are plain fields that the host sets; Unity's Touch exposes these values as
		/// properties.
		/// </summary>
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public static class Input
	{
		// a field, not a property: Unity's set_touches name is the host's setter here
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed_since = new HashSet<KeyCode>();
		static HashSet<KeyCode> down_now = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		// only in the first frame the key is down
		public static bool GetKeyDown(KeyCode key) { return down_now.Contains(key); }

		// host side: the key state from the next frame on
		public static void set_key(KeyCode key, bool down)
		{
			if (down) { if (held.Add(key)) pressed_since.Add(key); }
			else held.Remove(key);
		}

		// host side: the touches every frame reads until set again
		public static void set_touches(Touch[] list) { touches = list ?? new Touch[0]; }

		internal static void begin_frame()
		{
			down_now = pressed_since;
			pressed_since = new HashSet<KeyCode>();
		}
	}

	// ---- immediate GUI ----

	public class GUIStyle {}

	public class GUISkin : Object {}

	public static class GUI
	{
		static HashSet<string> pressed = new HashSet<string>();
		static HashSet<string> pressing = new HashSet<string>();

		// host side: GUI.Button with this label is true in the next OnGUI pass
		public static void press(string label) { pressed.Add(label); }

		/// <summary>
		/// The rect is ignored and nothing is drawn. The result is true only for the first Button
		/// call with a label the host gave to press before this frame's OnGUI pass, because Remove
		/// drops the label. Unity returns true when the user clicks the drawn button.
		/// </summary>
		public static bool Button(Rect position, string text) { return pressing.Remove(text); }

		/// <summary>
		/// The body is empty, so nothing is drawn; Unity draws the texture in the given rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) {}

		internal static void begin_frame()
		{
			pressing = pressed;
			pressed = new HashSet<string>();
		}

		internal static void end_frame()
		{
			pressing.Clear();
		}
	}

	// ---- the frame loop ----

	public static class Engine
	{
		class SceneEntry
		{
			public string name;
			public Action build;
		}

		class DestroyEntry
		{
			public Object obj;
			public double due;
		}

		internal class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public double repeat;
			public bool cancelled;
		}

		static List<SceneEntry> scenes = new List<SceneEntry>();
		public static string scene_name = "";
		public static int scene_index = -1;
		public static bool quit_requested;

		public static TextWriter output = Console.Out;
		public static List<string> log = new List<string>();
		public static List<string> errors = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();   // scene and DontDestroyOnLoad objects
		internal static List<GameObject> assets = new List<GameObject>();
		internal static bool building;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
		static List<DestroyEntry> destroys = new List<DestroyEntry>();
		static List<AsyncOperation> async_ops = new List<AsyncOperation>();
		static int pending_load = -1;
		static double fixed_acc;

		const double frame_time = 1.0 / 60.0;
		const double eps = 1e-6;

		// ---- output ----

		public static void print_line(string line)
		{
			log.Add(line);
			if (output != null) output.WriteLine(line);
		}

		internal static void error_line(string line)
		{
			print_line(line);
			errors.Add(line);
		}

		// An exception a script threw, printed and kept as an error (the host's commands report theirs here too).
		public static void report(Exception e, string where)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			error_line("Exception: " + e.GetType().Name + ": " + e.Message + " at " + where);
		}

		// ---- scenes ----

		public static void add_scene(string name, Action build)
		{
			foreach (SceneEntry s in scenes)
			{
				if (s.name == name) { s.build = build; return; }
			}
			scenes.Add(new SceneEntry { name = name, build = build });
		}

		internal static int scene_index_of(string name)
		{
			for (int i = 0; i < scenes.Count; i++)
			{
				if (scenes[i].name == name) return i;
			}
			return -1;
		}

		public static void load_scene(string name) { load_scene(scene_index_of(name), name); }

		static bool load_scene(int index, string asked)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings");
				return false;
			}
			// the old scene goes, DontDestroyOnLoad objects stay
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || (object)go.transform_value.parent_value != null) continue;
				if (!go.dont_destroy) destroy_now(go);
			}
			scene_name = scenes[index].name;
			scene_index = index;
			print_line("scene: " + scene_name);
			building = true;
			try { scenes[index].build(); }
			catch (Exception e) { report(e, "scene build " + scene_name); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
			{
				if ((object)go.transform_value.parent_value == null) activate(go);
			}
			foreach (MonoBehaviour mb in live_behaviours())
			{
				if (!mb.destroyed && mb.go.activeInHierarchy) call(mb, "OnLevelWasLoaded", index);
			}
			// objects destroyed in their Awake go before any Start
			flush_destroys();
			return true;
		}

		// at the end of the current frame
		internal static void queue_load(int index, string asked = null)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene '" + (asked ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pending_load = index;
		}

		internal static AsyncOperation load_async(int index, string asked = null)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene '" + (asked ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			AsyncOperation op = new AsyncOperation { scene = index };
			async_ops.Add(op);
			return op;
		}

		// ---- objects ----

		public static GameObject make_asset(GameObject go)
		{
			if ((object)go.transform_value.parent_value != null) go.transform_value.SetParent(null, true);
			set_asset(go, true);
			return go;
		}

		internal static void set_asset(GameObject go, bool asset)
		{
			if (go.is_asset != asset)
			{
				go.is_asset = asset;
				if (asset) { objects.Remove(go); assets.Add(go); }
				else { assets.Remove(go); objects.Add(go); }
			}
			foreach (Transform c in go.transform_value.children) set_asset(c.go, asset);
		}

		// every live scene GameObject (DontDestroyOnLoad ones too), active or not; not assets
		public static List<GameObject> all_objects() { return new List<GameObject>(objects); }

		internal static Component create_component(GameObject go, Type type)
		{
			Component.constructing = go;
			try
			{
				Component c = (Component)Activator.CreateInstance(type, true);
				c.go = go;
				return c;
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException ?? e;
			}
			finally
			{
				Component.constructing = null;
			}
		}

		internal static void queue_destroy(Object obj, float t)
		{
			destroys.Add(new DestroyEntry { obj = obj, due = Time.time_d + t });
		}

		static void destroy_now(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				if (go.activeInHierarchy) deactivate(go);
				send_destroy(go);
				Transform p = go.transform_value.parent_value;
				if ((object)p != null) p.children.Remove(go.transform_value);
				mark_destroyed(go);
				return;
			}
			Component c = obj as Component;
			if ((object)c != null)
			{
				if (c is Transform) return;
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null)
				{
					if (mb.live_enabled) { mb.live_enabled = false; call(mb, "OnDisable"); }
					if (mb.awoken) call(mb, "OnDestroy");
					stop_all(mb, true, true);
				}
				if ((object)c.go != null) c.go.components.Remove(c);
				c.destroyed = true;
				return;
			}
			obj.destroyed = true;
		}

		static void send_destroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.destroyed) continue;
				stop_all(mb, true, true);
				if (mb.awoken) call(mb, "OnDestroy");
			}
			foreach (Transform t in go.transform_value.children.ToArray()) send_destroy(t.go);
		}

		static void mark_destroyed(GameObject go)
		{
			go.destroyed = true;
			if (go.is_asset) assets.Remove(go);
			else objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null) stop_all(mb, true, true);
			}
			foreach (Transform t in go.transform_value.children.ToArray()) mark_destroyed(t.go);
		}

		// ---- Instantiate: a deep copy of the hierarchy, references inside it pointed at the clones ----

		internal static Object clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject source = original as GameObject;
			if ((object)source == null && original is Component) source = ((Component)original).go;
			if ((object)source == null)
			{
				Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				map[original] = copy;
				copy_fields(original, copy, map, false);
				copy.name_value = original.name_value + "(Clone)";
				return copy;
			}
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = clone_tree(source, null, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs) copy_fields(p.Key, p.Value, map, true);
			root.name_value = source.name_value + "(Clone)";
			Transform rt = root.transform_value;
			if (placed)
			{
				rt.local_position = position;
				rt.local_rotation = rotation;
			}
			else
			{
				rt.local_position = source.transform_value.position;
				rt.local_rotation = source.transform_value.rotation;
			}
			if (root.activeInHierarchy) activate(root);
			return original is GameObject ? (Object)root : (Object)map[original];
		}

		static GameObject clone_tree(GameObject s, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(s.name_value);
			g.tag = s.tag;
			g.layer = s.layer;
			g.active_self = s.active_self;
			map[s] = g;
			Transform st = s.transform_value, gt = g.transform_value;
			map[st] = gt;
			gt.local_position = st.local_position;
			gt.local_rotation = st.local_rotation;
			gt.local_scale = st.local_scale;
			if ((object)parent != null)
			{
				gt.parent_value = parent;
				parent.children.Add(gt);
			}
			foreach (Component c in s.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = create_component(g, c.GetType());
				g.components.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in st.children) clone_tree(child.go, gt, map, pairs);
			return g;
		}

		// the engine's own bookkeeping (Object, Component, MonoBehaviour, Transform) is not copied
		static bool engine_type(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(GameObject) || t == typeof(object);
		}

		static void copy_fields(object from, object to, Dictionary<object, object> map, bool skip_engine)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				if (skip_engine ? engine_type(t) : t == typeof(Object)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(to, copy_value(f.GetValue(from), map));
				}
			}
		}

		static bool framework(Type t)
		{
			string n = t.Assembly.GetName().Name;
			return t.Assembly == typeof(object).Assembly || n.StartsWith("System") || n.StartsWith("Microsoft") || n == "netstandard" || n == "mscorlib";
		}

		static object copy_value(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			object done;
			if (map.TryGetValue(v, out done)) return done;
			if (v is Object) return v;
			Array a = v as Array;
			if (a != null)
			{
				if (a.Rank != 1) return a.Clone();
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(copy_value(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				map[v] = n;
				foreach (object x in (IList)v) n.Add(copy_value(x, map));
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary n = (IDictionary)Activator.CreateInstance(t);
				map[v] = n;
				foreach (DictionaryEntry e in (IDictionary)v) n[copy_value(e.Key, map)] = copy_value(e.Value, map);
				return n;
			}
			Delegate d = v as Delegate;
			if (d != null)
			{
				Delegate[] list = d.GetInvocationList();
				bool changed = false;
				for (int i = 0; i < list.Length; i++)
				{
					object target;
					if (list[i].Target != null && map.TryGetValue(list[i].Target, out target))
					{
						try { list[i] = Delegate.CreateDelegate(list[i].GetType(), target, list[i].Method); changed = true; }
						catch (Exception) {}
					}
				}
				return changed ? Delegate.Combine(list) : v;
			}
			if (t.IsSerializable && !framework(t))
			{
				object n = RuntimeHelpers.GetUninitializedObject(t);
				map[v] = n;
				copy_fields(v, n, map, false);
				return n;
			}
			return v;
		}

		// ---- lifecycle ----

		// Awake (once) then OnEnable for the MonoBehaviours of an object that became active, and its active children
		internal static void activate(GameObject go)
		{
			if (building || go.is_asset || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && !mb.destroyed) wake(mb);
			}
			foreach (Transform t in go.transform_value.children.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (t.go.active_self) activate(t.go);
			}
		}

		internal static void wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				call(mb, "Awake");
			}
			if (mb.enabled && !mb.live_enabled && !mb.destroyed && mb.go.activeInHierarchy)
			{
				mb.live_enabled = true;
				call(mb, "OnEnable");
			}
		}

		// OnDisable, and coroutines and invokes stop, for an object that became inactive, and its children
		internal static void deactivate(GameObject go)
		{
			if (go.is_asset) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null) continue;
				if (mb.live_enabled)
				{
					mb.live_enabled = false;
					call(mb, "OnDisable");
				}
				stop_all(mb, true, true);
			}
			foreach (Transform t in go.transform_value.children.ToArray())
			{
				if (t.go.active_self) deactivate(t.go);
			}
		}

		internal static void enabled_changed(MonoBehaviour mb)
		{
			if (building || mb.destroyed || (object)mb.go == null || mb.go.is_asset || !mb.go.activeInHierarchy) return;
			if (mb.enabled) wake(mb);
			else if (mb.live_enabled)
			{
				mb.live_enabled = false;
				call(mb, "OnDisable");
			}
		}

		static List<MonoBehaviour> live_behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null) list.Add(mb);
				}
			}
			return list;
		}

		static bool runnable(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && (object)mb.go != null && !mb.go.is_asset && mb.go.activeInHierarchy;
		}

		static void run_starts()
		{
			foreach (MonoBehaviour mb in live_behaviours())
			{
				if (!mb.awoken || mb.started || !runnable(mb)) continue;
				mb.started = true;
				IEnumerator routine = call(mb, "Start") as IEnumerator;
				if (routine != null) start_coroutine(mb, routine, null);
			}
		}

		static void phase(string message)
		{
			foreach (MonoBehaviour mb in live_behaviours())
			{
				if (mb.started && runnable(mb)) call(mb, message);
			}
		}

		static void engine_updates(bool fixed_step)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c.destroyed) continue;
					try
					{
						if (fixed_step) c.engine_fixed_update();
						else c.engine_update();
					}
					catch (Exception e) { report(e, c.GetType().Name + (fixed_step ? ".engine_fixed_update" : ".engine_update")); }
				}
			}
		}

		// ---- messages by reflection (any visibility, inherited too; MonoBehaviours only) ----

		static Dictionary<Type, Dictionary<string, List<MethodInfo>>> method_cache = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

		static List<MethodInfo> methods(Type type, string name)
		{
			Dictionary<string, List<MethodInfo>> by_name;
			if (!method_cache.TryGetValue(type, out by_name))
			{
				by_name = new Dictionary<string, List<MethodInfo>>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.IsGenericMethodDefinition || m.GetParameters().Length > 2) continue;
						List<MethodInfo> list;
						if (!by_name.TryGetValue(m.Name, out list)) by_name[m.Name] = list = new List<MethodInfo>();
						list.Add(m);
					}
				}
				method_cache[type] = by_name;
			}
			List<MethodInfo> found;
			return by_name.TryGetValue(name, out found) ? found : null;
		}

		// the receiver of a message with an optional argument: a one-parameter method that takes it, else one with none
		internal static MethodInfo pick(Type type, string name, object value)
		{
			List<MethodInfo> list = methods(type, name);
			if (list == null) return null;
			if (value != null)
			{
				foreach (MethodInfo m in list)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && (ps[0].ParameterType.IsInstanceOfType(value) || convertible(value, ps[0].ParameterType))) return m;
				}
			}
			foreach (MethodInfo m in list)
			{
				if (m.GetParameters().Length == 0) return m;
			}
			foreach (MethodInfo m in list)
			{
				if (m.GetParameters().Length == 1) return m;
			}
			return null;
		}

		static bool convertible(object value, Type type)
		{
			return value is IConvertible && !(value is string) && (type.IsPrimitive || type.IsEnum);
		}

		internal static object convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		internal static object invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				if (args != null)
				{
					ParameterInfo[] ps = m.GetParameters();
					object[] converted = new object[ps.Length];
					for (int i = 0; i < ps.Length; i++) converted[i] = convert(i < args.Length ? args[i] : null, ps[i].ParameterType);
					args = converted;
				}
				return m.Invoke(mb, args);
			}
			catch (Exception e)
			{
				report(e, mb.GetType().Name + "." + m.Name);
				return null;
			}
		}

		// a lifecycle message with exactly these arguments, if the script has it
		internal static object call(MonoBehaviour mb, string name, params object[] args)
		{
			List<MethodInfo> list = methods(mb.GetType(), name);
			if (list == null) return null;
			foreach (MethodInfo m in list)
			{
				if (m.GetParameters().Length == args.Length) return invoke(mb, m, args.Length == 0 ? null : args);
			}
			return null;
		}

		// ---- coroutines and invokes ----

		internal static Coroutine start_coroutine(MonoBehaviour mb, IEnumerator routine, string method_name)
		{
			if (routine == null) return null;
			if (mb.destroyed || (object)mb.go == null || !mb.go.activeInHierarchy || mb.go.is_asset)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = mb, routine = routine, method_name = method_name };
			c.stack.Push(routine);
			coroutines.Add(c);
			advance(c);
			return c;
		}

		static string routine_name(IEnumerator e)
		{
			string n = e.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		// runs the coroutine up to its next yield
		static void advance(Coroutine c)
		{
			c.wait_until = -1;
			c.wait_op = null;
			c.wait_co = null;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					report(e, c.owner.GetType().Name + "." + routine_name(c.routine));
					finish(c);
					return;
				}
				if (c.done) return;
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				c.resume_frame = Time.frameCount + 1;
				if (y is WaitForSeconds) { c.wait_until = Time.time_d + ((WaitForSeconds)y).seconds; return; }
				if (y is AsyncOperation) { c.wait_op = (AsyncOperation)y; return; }
				if (y is Coroutine) { c.wait_co = (Coroutine)y; return; }
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				return;
			}
			finish(c);
		}

		internal static void finish(Coroutine c)
		{
			c.done = true;
			c.stack.Clear();
		}

		internal static void stop_all(MonoBehaviour mb, bool routines, bool timers)
		{
			if (routines)
			{
				foreach (Coroutine c in coroutines)
				{
					if (c.owner == (object)mb) finish(c);
				}
			}
			if (timers)
			{
				foreach (InvokeEntry e in invokes)
				{
					if (e.owner == (object)mb) e.cancelled = true;
				}
			}
		}

		static bool alive(MonoBehaviour mb)
		{
			return !mb.destroyed && (object)mb.go != null && !mb.go.is_asset && mb.go.activeInHierarchy;
		}

		static void run_coroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!alive(c.owner)) { finish(c); continue; }
				if (Time.frameCount < c.resume_frame) continue;
				if (c.wait_until >= 0 && Time.time_d + eps < c.wait_until) continue;
				if (c.wait_op != null && !c.wait_op.isDone) continue;
				if (c.wait_co != null && !c.wait_co.done) continue;
				advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void add_invoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.time_d + time, repeat = repeat });
		}

		static void run_invokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.cancelled) continue;
				if (!alive(e.owner)) { e.cancelled = true; continue; }
				if (Time.time_d + eps < e.due) continue;
				if (e.repeat > 0) e.due += e.repeat;
				else e.cancelled = true;
				List<MethodInfo> list = methods(e.owner.GetType(), e.method);
				MethodInfo m = list == null ? null : list.Find(x => x.GetParameters().Length == 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else invoke(e.owner, m, null);
			}
			invokes.RemoveAll(e => e.cancelled);
		}

		// ---- frames ----

		// one frame of 1/60 s unscaled time
		public static void step()
		{
			Input.begin_frame();
			Time.frameCount++;
			// Every frame counts as exactly 1/60 s, however long it took in real time; Unity
			// measures deltaTime from the real frame time. For example, at timeScale 0.5, dt is
			// 1/120 s, so fixed_acc reaches fixedDeltaTime 0.02 only about every 2.4 frames. At
			// timeScale 0 the loop runs no FixedUpdate at all.
			Time.unscaledDeltaTime = (float)frame_time;
			double dt = frame_time * Time.timeScale;
			Time.frame_delta = (float)dt;
			Time.time_d += dt;

			run_starts();
			engine_updates(false);
			fixed_acc += dt;
			while (Time.timeScale > 0f && Time.fixedDeltaTime > 0f && fixed_acc + eps >= Time.fixedDeltaTime)
			{
				fixed_acc -= Time.fixedDeltaTime;
				Time.in_fixed = true;
				try
				{
					engine_updates(true);
					phase("FixedUpdate");
					try { Physics.engine_step(); }
					catch (Exception e) { report(e, "Physics.engine_step"); }
				}
				finally { Time.in_fixed = false; }
			}
			run_starts();
			phase("Update");
			run_coroutines();
			run_invokes();
			phase("LateUpdate");
			render_image();
			GUI.begin_frame();
			phase("OnGUI");
			GUI.end_frame();
			end_of_frame();
		}

		// frames for that many unscaled seconds (stops early on Application.Quit)
		public static void run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60.0 - eps);
			for (int i = 0; i < frames && !quit_requested; i++) step();
		}

		static void render_image()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			RenderTexture source = null, destination = null;
			foreach (Component c in cam.gameObject.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || !mb.started || !runnable(mb) || methods(mb.GetType(), "OnRenderImage") == null) continue;
				if ((object)source == null)
				{
					// The source and destination are fresh blank textures, made each frame only if
					// some running script on the main camera has OnRenderImage. Unity passes the
					// camera's rendered image as source and puts destination on screen.
					source = new RenderTexture(Screen.width, Screen.height, 24);
					destination = new RenderTexture(Screen.width, Screen.height, 24);
				}
				call(mb, "OnRenderImage", source, destination);
			}
		}

		static void flush_destroys()
		{
			List<DestroyEntry> due = destroys.FindAll(d => d.due <= Time.time_d + eps);
			destroys.RemoveAll(d => d.due <= Time.time_d + eps);
			foreach (DestroyEntry d in due) destroy_now(d.obj);
		}

		static void end_of_frame()
		{
			flush_destroys();
			foreach (AsyncOperation op in async_ops.ToArray())
			{
				if (op.progress < 0.9f)
				{
					// Progress goes 0.3, 0.6, 0.9 over three frame ends whatever the scene
					// contains; Unity's progress follows the real load. The clamp to 0.9 keeps
					// float sums such as 0.3 + 0.3 + 0.3 from landing just under 0.9 and taking an
					// extra frame. Once activation is allowed, the next frame end builds the scene
					// in one call.
					op.progress = Math.Min(0.9f, op.progress + 0.3f);
					if (op.progress > 0.89f) op.progress = 0.9f;
				}
				else if (op.allowSceneActivation)
				{
					async_ops.Remove(op);
					pending_load = -1;
					load_scene(op.scene, op.scene.ToString());
					op.progress = 1f;
					op.isDone = true;
				}
			}
			if (pending_load >= 0)
			{
				int index = pending_load;
				pending_load = -1;
				load_scene(index, index.ToString());
			}
		}

		// ---- a fresh app start ----

		// destroys every object, resets the static fields of the Game assembly's types (re-running their
		// static initializers), time 0, loads the PlayerPrefs file; the registered scenes stay
		public static void restart(string prefs_file)
		{
			foreach (GameObject go in objects.ToArray()) mark_silent(go);
			foreach (GameObject go in assets.ToArray()) mark_silent(go);
			objects.Clear();
			assets.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			async_ops.Clear();
			pending_load = -1;
			fixed_acc = 0;
			building = false;
			quit_requested = false;
			scene_name = "";
			scene_index = -1;
			reset_statics();
			Time.time_d = 0;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			PlayerPrefs.file = prefs_file ?? "playerprefs.txt";
			PlayerPrefs.load();
		}

		static void mark_silent(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		static void reset_statics()
		{
			foreach (Type t in typeof(Engine).Assembly.GetTypes())
			{
				if (t == typeof(Engine) || t.DeclaringType == typeof(Engine) || t.IsGenericTypeDefinition || t.ContainsGenericParameters || t.IsInterface) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly || f.FieldType.IsPointer || f.FieldType.IsByRefLike) continue;
					try { f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null); }
					catch (Exception) {}
				}
				try { rerun_initializer(t); }
				catch (Exception e) { report(e, t.Name + " static initializer"); }
			}
		}

		// ConstructorInfo.Invoke does not run a type initializer twice; a call from emitted code does
		static void rerun_initializer(Type t)
		{
			ConstructorInfo cctor = t.TypeInitializer;
			if (cctor == null) return;
			DynamicMethod dm = new DynamicMethod("reinit_" + t.Name, null, Type.EmptyTypes, t.Module, true);
			ILGenerator il = dm.GetILGenerator();
			il.Emit(OpCodes.Call, cctor);
			il.Emit(OpCodes.Ret);
			((Action)dm.CreateDelegate(typeof(Action)))();
		}
	}
}

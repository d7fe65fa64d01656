// Stand-in for the Unity engine (UnityEngine): the host's loop. Scenes are built in code by registered builders;
// the host runs frames, the script lifecycle, messages, Invoke timers, destroys and level loads as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	// Marks a static field that Host.Reset leaves as it is.
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class KeepOnResetAttribute : Attribute { }

	public static class Host
	{
		[KeepOnReset] static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// Player-visible lines; handlers survive Reset like the scene builders.
		[field: KeepOnReset] public static event Action<string> Output;

		public static List<string> Said = new List<string>();

		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<Object> doomed = new List<Object>();
		static List<Invocation> invokes = new List<Invocation>();
		static int building;
		static float fixedTime;
		internal static string pendingLevel;

		class Invocation { public MonoBehaviour target; public string method; public float due; }

		// ---- the contract ----

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void Start(string firstScene)
		{
			pendingLevel = null;
			Load(firstScene);
		}

		public static void Frame(float dt = 1f / 60f)
		{
			Time.unscaledDeltaTime = dt;
			float sdt = dt * Time.timeScale;
			Time.deltaTime = sdt;
			Time.time += sdt;
			Time.timeSinceLevelLoad += sdt;

			foreach (MonoBehaviour b in scripts.ToArray())
				if (!b.destroyed && b.awoken && !b.started && b.on && b.go.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}

			fixedTime += sdt;
			// Unity clamps Time.deltaTime to Time.maximumDeltaTime, which also bounds the
			// FixedUpdate catch-up, but nothing is capped here. A dt of 1 s with a 0.02 s step
			// runs all 50 FixedUpdates in one frame.
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Run("FixedUpdate");
				Time.deltaTime = sdt;
			}
			Run("Update");
			RunInvokes();
			Run("LateUpdate");

			FlushDestroys();
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
		}

		public static void Wait(float seconds)
		{
			int n = (int)Math.Floor(seconds * 60f + 1e-3f);
			for (int i = 0; i < n; i++) Frame(1f / 60f);
		}

		public static void Focus(bool hasFocus)
		{
			foreach (MonoBehaviour b in scripts.ToArray())
				if (!b.destroyed && b.awoken && b.go.activeInHierarchy)
				{
					MethodInfo m = FindMethod(b.GetType(), "OnApplicationFocus", hasFocus, true);
					if (m != null) Invoke(m, b, hasFocus, true);
				}
		}

		// The app quits as Unity's does: PlayerPrefs are written to disk.
		public static void Quit()
		{
			PlayerPrefs.SaveOnQuit();
		}

		// A restart: the app quits, then the engine and the game's statics start afresh.
		public static void Reset()
		{
			Quit();
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			ResetStatics();
		}

		public static void Say(string line)
		{
			Said.Add(line);
			if (Output != null) Output(line);
		}

		// ---- more for the host ----

		// Runs a builder like a scene load does, without unloading: Awake / OnEnable wait until it has finished.
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) WakeAll();
		}

		// Makes an object a prefab: out of the scene (no lifecycle, not found), only there to be instantiated.
		// Mark it inside a builder or before adding scripts.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		// Like GameObject.Find (name or path) but inactive objects are found too.
		public static GameObject FindAny(string path) { return Find(path, true); }

		// ---- engine internals ----

		// Debug.Log, LogError and print lines, on stderr when UNITY_VERBOSE is set.
		internal static void AddLog(string line)
		{
			if (Environment.GetEnvironmentVariable("UNITY_VERBOSE") != null) Console.Error.WriteLine(line);
		}

		static bool InScene(GameObject go) { return !go.transform.root.gameObject.prefab; }

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && InScene(go)) yield return go;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Attach(Component c, GameObject go, bool wake)
		{
			c.go = go;
			go.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			scripts.Add(b);
			if (wake && building == 0 && InScene(go) && go.activeInHierarchy) WakeComponent(b);
		}

		static void WakeComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.on && !b.enabledCalled && !b.destroyed && b.go.activeInHierarchy)
			{
				b.enabledCalled = true;
				Call(b, "OnEnable");
			}
		}

		static void WakeTree(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) WakeComponent(c);
			foreach (Transform t in go.transform.children.ToArray()) WakeTree(t.gameObject);
		}

		static void SleepTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.enabledCalled)
				{
					b.enabledCalled = false;
					Call(b, "OnDisable");
				}
			}
			foreach (Transform t in go.transform.children.ToArray()) SleepTree(t.gameObject);
		}

		static void WakeAll()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && InScene(go) && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) WakeComponent(c);
		}

		internal static void ActivityChanged(GameObject go, bool was)
		{
			if (building > 0 || !InScene(go)) return;
			bool now = go.activeInHierarchy;
			if (!was && now) WakeTree(go);
			else if (was && !now) SleepTree(go);
		}

		internal static void EnabledChanged(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.awoken || building > 0) return;
			if (b.on && !b.enabledCalled && b.go.activeInHierarchy)
			{
				b.enabledCalled = true;
				Call(b, "OnEnable");
			}
			else if (!b.on && b.enabledCalled)
			{
				b.enabledCalled = false;
				Call(b, "OnDisable");
			}
		}

		static void Run(string method)
		{
			foreach (MonoBehaviour b in scripts.ToArray())
				if (!b.destroyed && b.started && b.on && b.go.activeInHierarchy) Call(b, method);
		}

		// ---- messages ----

		static Dictionary<(Type, string, Type, bool), MethodInfo> methods = new Dictionary<(Type, string, Type, bool), MethodInfo>();

		// A public or private instance method by name, taking the argument given or none.
		static MethodInfo FindMethod(Type type, string name, object arg, bool hasArg)
		{
			(Type, string, Type, bool) key = (type, name, arg == null ? null : arg.GetType(), hasArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			MethodInfo none = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 && none == null) none = m;
					if (hasArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
					{
						found = m;
						break;
					}
				}
			found = found ?? none;
			methods[key] = found;
			return found;
		}

		static void Invoke(MethodInfo m, object target, object arg, bool hasArg)
		{
			object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = FindMethod(b.GetType(), method, null, false);
			if (m != null) Invoke(m, b, null, false);
		}

		internal static bool Send(GameObject go, string method, object arg, bool hasArg)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), method, arg, hasArg);
				if (m == null) continue;
				any = true;
				Invoke(m, b, arg, hasArg);
			}
			return any;
		}

		internal static void Broadcast(GameObject go, string method, object arg, bool hasArg, bool require)
		{
			if (!BroadcastTree(go, method, arg, hasArg) && require)
				AddLog("Error: BroadcastMessage " + method + " has no receiver! (" + go.name + ")");
		}

		static bool BroadcastTree(GameObject go, string method, object arg, bool hasArg)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool any = Send(go, method, arg, hasArg);
			foreach (Transform t in go.transform.children.ToArray())
				any |= BroadcastTree(t.gameObject, method, arg, hasArg);
			return any;
		}

		// ---- Invoke timers (scaled time) ----

		internal static void AddInvoke(MonoBehaviour b, string method, float time)
		{
			invokes.Add(new Invocation { target = b, method = method, due = Time.time + time });
		}

		static void RunInvokes()
		{
			List<Invocation> due = invokes.FindAll(i => i.due <= Time.time + 1e-4f);
			if (due.Count == 0) return;
			due.Sort((a, b) => a.due.CompareTo(b.due));
			invokes.RemoveAll(i => due.Contains(i));
			foreach (Invocation i in due)
				if (!i.target.destroyed) Call(i.target, i.method);
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object o) { if (!doomed.Contains(o)) doomed.Add(o); }

		static void FlushDestroys()
		{
			while (doomed.Count > 0)
			{
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list)
				{
					if (o.destroyed) continue;
					if (o is GameObject go) DestroyNow(go);
					else if (o is Component c) DestroyComponent(c);
					else o.destroyed = true;
				}
			}
			Sweep();
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			DestroyTree(go);
			Transform t = go.transform;
			if (t.up_ != null) t.up_.children.Remove(t);
			t.up_ = null;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Unhook(c);
			foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
			go.destroyed = true;
		}

		static void Unhook(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.enabledCalled)
			{
				b.enabledCalled = false;
				Call(b, "OnDisable");
			}
			if (b != null && b.awoken) Call(b, "OnDestroy");
			c.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is Transform) return;
			Unhook(c);
			c.go.components.Remove(c);
		}

		static void Sweep()
		{
			objects.RemoveAll(o => o.destroyed);
			scripts.RemoveAll(b => b.destroyed);
			invokes.RemoveAll(i => i.target.destroyed);
		}

		// ---- levels ----

		static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new InvalidOperationException("No scene registered under the name " + name);
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			Sweep();
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Say("[level] " + name);
			Build(build);
		}

		// ---- find ----

		internal static GameObject Find(string path, bool inactive)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			string last = parts[parts.Length - 1];
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.name != last || !InScene(go) || (!inactive && !go.activeInHierarchy)) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && (!rooted || t.parent == null)) return go;
			}
			return null;
		}

		// ---- Instantiate ----

		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) throw new ArgumentException("Instantiate: original is not a GameObject or Component");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CopyTree(src, null, map, pairs);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
			if (building == 0 && InScene(copy)) WakeTree(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject d = new GameObject(s.name);
			d.tag = s.tag;
			d.layer = s.layer;
			d.active = s.active;
			map[s] = d;
			map[s.transform] = d.transform;
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localRotation = s.transform.localRotation;
			d.transform.localScale = s.transform.localScale;
			if (parent != null)
			{
				d.transform.up_ = parent;
				parent.children.Add(d.transform);
			}
			foreach (Component c in s.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(n, d, false);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform t in s.transform.children.ToArray()) CopyTree(t.gameObject, d.transform, map, pairs);
			return d;
		}

		// Public and private fields; references into the copied hierarchy point at the copies.
		static void CopyFields(object s, object d, Dictionary<Object, Object> map)
		{
			if (s is Behaviour sb) ((Behaviour)d).on = sb.on;
			for (Type t = s.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(d, Remap(f.GetValue(s), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			Type type = v.GetType();
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				if (!type.GetElementType().IsValueType)
					for (int i = 0; i < c.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
				return c;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList c = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)v) c.Add(Remap(x, map));
				return c;
			}
			// Serializable classes (not the framework's) are copied, as Unity's serialization does.
			string asm = type.Assembly.GetName().Name;
			if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
				&& !asm.StartsWith("System") && !asm.StartsWith("Microsoft"))
			{
				object c = RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(v, c, map);
				return c;
			}
			return v;
		}

		// ---- Reset ----

		static void ResetStatics()
		{
			List<KeyValuePair<FieldInfo, object>> kept = new List<KeyValuePair<FieldInfo, object>>();
			List<Type> types = new List<Type>();
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				string n = asm.GetName().Name;
				if (n != "Game" && n != "Stubs") continue;
				foreach (Type t in asm.GetTypes())
					if (!t.ContainsGenericParameters && !t.IsEnum && !t.IsInterface) types.Add(t);
			}
			foreach (Type t in types)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly) continue;
					if (f.IsDefined(typeof(KeepOnResetAttribute), false)) kept.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
					else f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
			// TypeInitializer.Invoke does not run a static constructor twice on .NET, a direct call does.
			foreach (Type t in types)
				if (t.TypeInitializer != null)
				{
					DynamicMethod dm = new DynamicMethod("rerun", null, Type.EmptyTypes, t.Module, true);
					ILGenerator il = dm.GetILGenerator();
					il.Emit(OpCodes.Call, t.TypeInitializer);
					il.Emit(OpCodes.Ret);
					dm.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			foreach (KeyValuePair<FieldInfo, object> k in kept) k.Key.SetValue(null, k.Value);
		}
	}
}

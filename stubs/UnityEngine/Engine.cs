// Stand-in for the engine's player loop: the scene's objects, the messages sent by name, coroutines,
// Invoke, Destroy at the end of the frame, Instantiate and scene loading. The host drives it with
// Engine.Step; nothing here draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Step runs one frame in a fixed order. Start runs for awoken behaviours that have not
	/// started, then Update, the PhysicsStep hook, coroutines, Invoke, LateUpdate, OnGUI and
	/// end-of-frame coroutines. Due destroys, activated async loads and a pending scene load come
	/// last. Unlike Unity, it never calls FixedUpdate, OnEnable, OnDisable or OnDestroy. Awake
	/// comes when a behaviour is added to, or enters, an active hierarchy outside a scene setup or
	/// Instantiate; those two call AwakeTree on their roots once they are built. Instantiate copies
	/// objects by reflection through CloneTree and CopyFields.
	/// </summary>
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(MonoBehaviour owner, string method, float time, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<string> sceneOrder = new List<string>();
		internal static string pendingScene;
		internal static List<AsyncOperation> asyncOps = new List<AsyncOperation>();
		static int loading, assetScope;
		/// <summary>Set by Application.Quit; the host's loop ends when it is true.</summary>
		public static bool QuitRequested;
		/// <summary>Runs once a frame after the scripts' Update; the 2D physics hooks in here.</summary>
		public static event Action<float> PhysicsStep;
		/// <summary>Every line the engine and scripts printed, for the host and tests to read.</summary>
		public static readonly List<string> Log = new List<string>();

		/// <summary>Drops every object, coroutine, scene setup and setting: a fresh engine.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) DestroyNow(go); // statics that hold old objects see them destroyed
			objects = new List<GameObject>();
			coroutines = new List<Coroutine>();
			invokes.Clear(); destroys.Clear(); scenes.Clear(); sceneOrder.Clear(); asyncOps.Clear();
			pendingScene = null; loading = 0; assetScope = 0; QuitRequested = false;
			PhysicsStep = null;
			Log.Clear();
			Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Resources.Clear();
			SceneManager.active = new Scene("", -1);
			ResetHook?.Invoke();
		}
		/// <summary>Other parts of the stand-in (services, physics) clear their state here.</summary>
		public static event Action ResetHook;

		/// <summary>Registers a scene setup under the name the scripts load.</summary>
		public static void RegisterScene(string name, Action setup)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = setup;
		}

		/// <summary>Builds objects that stay out of the scene (prefabs): not found, no messages.</summary>
		public static T Asset<T>(Func<T> build)
		{
			assetScope++;
			try { return build(); } finally { assetScope--; }
		}

		internal static void Register(GameObject go)
		{
			if (assetScope > 0) { go.asset = true; return; }
			objects.Add(go);
		}
		internal static IEnumerable<GameObject> Objects() => objects.Where(o => !o.destroyed).ToList();
		public static IEnumerable<GameObject> AllObjects() => Objects();

		// ---------- messages ----------
		internal static MethodInfo FindMethod(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			methods[(t, name)] = m;
			return m;
		}

		static object Call(MonoBehaviour b, string name, object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			int n = m.GetParameters().Length;
			object[] a = n == 0 ? null : (args != null && args.Length == n ? args : new object[n]);
			try { return m.Invoke(b, a); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.owner != null && !b.owner.destroyed && b.enabled && b.owner.activeInHierarchy;

		/// <summary>Calls a method by name on every enabled behaviour of the object, as the engine sends messages.</summary>
		public static void Send(GameObject go, string method, object[] args, bool onlyLive = true)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (onlyLive ? Live(b) : !b.destroyed)
				{
					if (FindMethod(b.GetType(), method) == null) continue;
					object r = Call(b, method, args);
					if (r is IEnumerator e) StartCoroutine(b, e, method);
				}
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.ToList().Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy || go.asset) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) if (!b.destroyed) Awake(b);
			foreach (Transform c in go.transform.children.ToList()) AwakeTree(c.gameObject);
		}

		internal static void ComponentAdded(Component c)
		{
			if (loading == 0 && c is MonoBehaviour b && !c.owner.asset && c.owner.activeInHierarchy) Awake(b);
		}
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now && !wasActive && loading == 0) AwakeTree(go);
			if (!now && wasActive)
				coroutines.RemoveAll(c => c.owner.gameObject.transform.IsChildOf(go.transform));
		}
		internal static void Enabled(Behaviour b) { }

		// ---------- the frame ----------
		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && Live(b))
				{
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator e) StartCoroutine(b, e, "Start");
				}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b) && FindMethod(b.GetType(), "Update") != null) Call(b, "Update", null);
			PhysicsStep?.Invoke(dt);
			RunCoroutines(false);
			RunInvokes();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b) && FindMethod(b.GetType(), "LateUpdate") != null) Call(b, "LateUpdate", null);
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b) && FindMethod(b.GetType(), "OnGUI") != null) Call(b, "OnGUI", null);
			RunCoroutines(true);
			EndFrame();
		}

		static void EndFrame()
		{
			var due = destroys.Where(d => d.time <= Time.time).ToList();
			destroys.RemoveAll(d => d.time <= Time.time);
			foreach (var d in due) DestroyNow(d.obj);
			foreach (AsyncOperation op in asyncOps.ToList())
				if (op.allowSceneActivation) { asyncOps.Remove(op); LoadNow(op.sceneName); op.isDone = true; op.progress = 1; }
			FlushLoad();
		}

		/// <summary>Carries out a LoadScene that is waiting for the end of the frame.</summary>
		public static void FlushLoad()
		{
			while (pendingScene != null)
			{
				string s = pendingScene;
				pendingScene = null;
				LoadNow(s);
			}
		}

		static void LoadNow(string name)
		{
			// Unlike Unity, which leaves the current scene alone when the name is not in the build
			// settings, this destroys the roots that are not kept before it checks the name.
			foreach (GameObject go in Objects().Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(go);
			if (!scenes.TryGetValue(name, out Action setup))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			SceneManager.active = new Scene(name, sceneOrder.IndexOf(name));
			var kept = Objects().ToList();
			loading++;
			try { setup(); }
			finally { loading--; }
			foreach (GameObject go in Objects().Where(o => o.transform.parent == null).ToList()) AwakeTree(go);
			foreach (GameObject go in kept) if (!go.destroyed && go.activeInHierarchy) Send(go, "OnLevelWasLoaded", new object[] { SceneManager.active.buildIndex });
		}

		// ---------- coroutines ----------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, methodName = name };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void Advance(Coroutine c)
		{
			c.waiting = null;
			c.frame = Time.frameCount;
			while (c.stack.Count > 0)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Finish(c); return; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				if (y is WaitForSeconds w) c.wakeTime = Time.time + w.seconds;
				c.waiting = y;
				return;
			}
			Finish(c);
		}
		static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object y = c.waiting;
			if (y is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (y is WaitForSeconds) return Time.time >= c.wakeTime - 1e-5f;
			if (y is Coroutine other) return other.done;
			if (y is AsyncOperation op) return op.isDone;
			if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
			// WaitForFixedUpdate, like any other value, resumes on the next frame, since no fixed
			// step runs here.
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner.destroyed || c.owner.owner == null || c.owner.owner.destroyed || !c.owner.owner.activeInHierarchy) { Finish(c); continue; }
				if ((endOfFrame || c.frame != Time.frameCount) && Ready(c, endOfFrame)) Advance(c);
			}
		}

		// ---------- Invoke ----------
		internal static void AddInvoke(MonoBehaviour b, string m, float t, float rate) => invokes.Add((b, m, Time.time + t, rate));
		internal static void CancelInvoke(MonoBehaviour b, string m) => invokes.RemoveAll(i => i.owner == b && (m == null || i.method == m));
		internal static bool IsInvoking(MonoBehaviour b, string m) => invokes.Any(i => i.owner == b && i.method == m);
		static void RunInvokes()
		{
			foreach (var i in invokes.ToList())
			{
				if (!invokes.Contains(i) || i.time > Time.time + 1e-5f) continue;
				invokes.Remove(i);
				if (i.owner.destroyed || i.owner.owner == null || i.owner.owner.destroyed) continue;
				if (i.rate >= 0) invokes.Add((i.owner, i.method, i.time + Math.Max(i.rate, 1e-4f), i.rate));
				// A method name that isn't found is skipped silently, because Call returns null,
				// while Unity logs an error when Invoke cannot call the method.
				if (i.owner.enabled && i.owner.owner.activeInHierarchy) Call(i.owner, i.method, null);
			}
		}

		// ---------- Destroy ----------
		internal static void ScheduleDestroy(Object o, float t) => destroys.Add((o, Time.time + t));

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform c in go.transform.children.ToList()) DestroyNow(c.gameObject);
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parentT?.children.Remove(go.transform);
				objects.Remove(go);
				coroutines.RemoveAll(c => c.owner.owner == go);
				invokes.RemoveAll(i => i.owner.owner == go);
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c)
			{
				c.destroyed = true;
				c.owner?.components.Remove(c);
				if (c is MonoBehaviour b) { coroutines.RemoveAll(x => x.owner == b); invokes.RemoveAll(i => i.owner == b); }
			}
			else o.destroyed = true;
		}

		// ---------- Instantiate ----------
		static readonly HashSet<string> skipFields = new HashSet<string> { "destroyed", "objName", "owner", "awoken", "started", "parentT", "children" };

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent)
		{
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null)
			{
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<object, object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>();
			loading++;
			GameObject root;
			try
			{
				root = CloneTree(srcRoot, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component sc && !(pair.Key is Transform)) CopyFields(sc, (Component)pair.Value, map);
			}
			finally { loading--; }
			root.name = srcRoot.name + "(Clone)";
			if (parent != null) root.transform.SetParent(parent, false);
			if (pos.HasValue) root.transform.position = pos.Value;
			if (rot.HasValue) root.transform.rotation = rot.Value;
			if (loading == 0 && assetScope == 0) AwakeTree(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.active = src.active;
			map[src] = go;
			Transform t = go.transform, st = src.transform;
			map[st] = t;
			if (t is RectTransform rt && st is RectTransform srt) { rt.sizeDelta = srt.sizeDelta; rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot; }
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.Attach(go);
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children) CloneTree(child.gameObject, t, map);
			return go;
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			bool engineType = src.GetType().Assembly == engineAssembly;
			for (Type k = src.GetType(); k != null && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (skipFields.Contains(f.Name) && k.Assembly == engineAssembly) continue;
					// Unity's serializer skips dictionaries and delegates. Here MapValue rebuilds
					// other generic collections through their constructors and passes delegate
					// references on, and types from the engine assembly copy their private fields
					// too.
					bool serialized = f.IsPublic && f.GetCustomAttribute<NonSerializedAttribute>() == null || f.GetCustomAttribute<SerializeField>() != null;
					if (!engineType && k.Assembly != engineAssembly && !serialized) continue;
					if (f.IsInitOnly && f.FieldType.IsValueType) continue;
					object v = f.GetValue(src);
					object nv = MapValue(v, map);
					if (f.IsInitOnly) { if (!ReferenceEquals(v, nv)) f.SetValue(dst, nv); continue; }
					f.SetValue(dst, nv);
				}
		}

		static object MapValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			if (v is string || v.GetType().IsValueType || v is Delegate) return v;
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(MapValue(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (t.IsGenericType && v is IList list)
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object x in list) n.Add(MapValue(x, map));
				return n;
			}
			if (t.IsGenericType && v is IEnumerable)
			{
				try { return Activator.CreateInstance(t, v); } catch { return v; }
			}
			return v;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		public bool allowSceneActivation = true;
		public bool isDone;
		public float progress;
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }
		public int buildIndex { get; }
		public Scene(string name, int index) { this.name = name; buildIndex = index; }
		public bool IsValid() => name != null;
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		internal static Scene active = new Scene("", -1);
		public static Scene GetActiveScene() => active;
		public static int sceneCountInBuildSettings => Engine.sceneOrder.Count;
		// The load happens at the end of the frame, as in the engine.
		public static void LoadScene(string name) { Engine.pendingScene = name; }
		/// <summary>
		/// An index outside the build list is ignored silently, while Unity logs an error.
		/// </summary>
		public static void LoadScene(int index) { if (index >= 0 && index < Engine.sceneOrder.Count) LoadScene(Engine.sceneOrder[index]); }
		public static AsyncOperation LoadSceneAsync(string name)
		{
			// Progress starts at 0.9, and the whole load completes at the end of a Step, where
			// Unity loads across several frames.
			var op = new AsyncOperation { sceneName = name, progress = 0.9f };
			Engine.asyncOps.Add(op);
			return op;
		}
	}
}

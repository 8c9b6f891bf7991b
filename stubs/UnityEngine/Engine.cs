// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// the engine's inner loop (object registry, lifecycle messages, Invoke, coroutines, Destroy, frames, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Step runs one frame in this order: Start for newly enabled behaviours, fixed steps drawn
	/// from the time accumulator with FixedUpdate and physics, Start again, Update, due Invokes,
	/// coroutines, LateUpdate, and then the queued destroys. A scene load asked for during a frame
	/// runs after it. The suspend counter holds off Awake, OnEnable and OnDisable during scene
	/// builds and Instantiate. CreateComponent and MarkDestroyed keep the behaviour, body and box
	/// lists. Script messages are found by reflection and cached per type and name, and their
	/// exceptions are logged.
	/// </summary>
	internal static class Engine
	{
		[ThreadStatic] internal static GameObject s_Constructing;

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<BoxCollider> boxes = new List<BoxCollider>();
		internal static int suspend;        // > 0: lifecycle deferred (scene build, Instantiate)
		internal static int buildingAsset;  // > 0: new objects are assets
		internal static bool inFrame;
		internal static int loading;
		internal static string pendingLoad;
		internal static string activeScene = "";
		internal static bool quitRequested;

		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Func<Object>> resourceBuilders = new Dictionary<string, Func<Object>>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
			public bool cancelled;
		}

		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroys = new List<Object>();

		// ---------- creation ----------

		internal static Component CreateComponent(GameObject go, Type type)
		{
			GameObject prev = s_Constructing;
			s_Constructing = go;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); throw; }
			finally { s_Constructing = prev; }
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (!go.m_IsAsset)
			{
				if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
				else if (c is Rigidbody) bodies.Add((Rigidbody)c);
				else if (c is BoxCollider) boxes.Add((BoxCollider)c);
			}
			return c;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null) throw new ArgumentNullException("componentType");
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent asking for invalid type " + type.FullName);
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(type))
			{
				Debug.LogError("AddComponent: a GameObject always has exactly one Transform (" + go.m_Name + ")");
				return null;
			}
			Component c = CreateComponent(go, type);
			ReconcileComponent(c);
			return c;
		}

		// ---------- lifecycle ----------

		// Brings every behaviour in the tree in line with its object's state: Awake, OnEnable, OnDisable.
		internal static void Reconcile(GameObject go)
		{
			if (suspend > 0 || (object)go == null || go.m_IsAsset) return;
			foreach (GameObject g in Subtree(go))
				foreach (Component c in g.m_Components.ToArray())
					ReconcileComponent(c);
		}

		internal static void ReconcileComponent(Component c)
		{
			if (suspend > 0) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || mb.m_Destroyed) return;
			GameObject go = mb.m_GameObject;
			if ((object)go == null || go.m_IsAsset || go.m_Destroying || go.m_Destroyed) return;
			bool active = go.activeInHierarchy;
			if (active && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, "Awake");
				if (mb.m_Destroyed || go.m_Destroying) return;
				active = go.activeInHierarchy;
			}
			bool shouldEnable = active && mb.m_Enabled && mb.m_Awoken;
			if (shouldEnable && !mb.m_EnableCalled)
			{
				mb.m_EnableCalled = true;
				Call(mb, "OnEnable");
			}
			else if (!shouldEnable && mb.m_EnableCalled)
			{
				mb.m_EnableCalled = false;
				Call(mb, "OnDisable");
			}
			if (!go.activeInHierarchy) StopCoroutines(mb, co => true);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
				mb.m_Started = true;
				MethodInfo m = Message(mb.GetType(), "Start");
				if (m == null) continue;
				IEnumerator routine = Invoke(m, mb, null) as IEnumerator;
				if (routine != null && !mb.m_Destroyed) StartCoroutine(mb, routine);
			}
		}

		static void RunPhase(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
				MethodInfo m = Message(mb.GetType(), message);
				if (m != null) Invoke(m, mb, null);
			}
		}

		// ---------- messages ----------

		static readonly Dictionary<(Type, string), List<MethodInfo>> s_Methods = new Dictionary<(Type, string), List<MethodInfo>>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

		// Methods with that name and at most one parameter, private or public, most derived class first.
		static List<MethodInfo> Methods(Type type, string name)
		{
			List<MethodInfo> list;
			if (s_Methods.TryGetValue((type, name), out list)) return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			}
			s_Methods[(type, name)] = list;
			return list;
		}

		// The parameterless method a Unity message of that name calls.
		internal static MethodInfo Message(Type type, string name)
		{
			MethodInfo found;
			if (s_Messages.TryGetValue((type, name), out found)) return found;
			found = null;
			foreach (MethodInfo m in Methods(type, name))
				if (m.GetParameters().Length == 0) { found = m; break; }
			s_Messages[(type, name)] = found;
			return found;
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = Message(mb.GetType(), message);
			if (m != null) Invoke(m, mb, null);
		}

		// Runs a script method; an exception is logged and the engine goes on, as in Unity.
		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			catch (TargetParameterCountException e) { Debug.LogException(e); }
			return null;
		}

		internal static bool SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if ((object)go != null && !go.m_Destroyed && !go.m_IsAsset && go.activeInHierarchy)
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb == null || mb.m_Destroyed) continue;
					List<MethodInfo> ms = Methods(mb.GetType(), methodName);
					if (ms.Count == 0) continue;
					MethodInfo m0 = null, m1 = null;
					foreach (MethodInfo m in ms)
					{
						if (m.GetParameters().Length == 0) { if (m0 == null) m0 = m; }
						else if (m1 == null) m1 = m;
					}
					received = true;
					if (m1 != null && (hasValue || m0 == null))
					{
						Type pt = m1.GetParameters()[0].ParameterType;
						object arg = value;
						if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
						if (arg == null || pt.IsInstanceOfType(arg)) { Invoke(m1, mb, new[] { arg }); continue; }
						if (m0 == null)
						{
							Debug.LogError("SendMessage " + methodName + " on " + mb.GetType().Name + " has the wrong parameter type");
							continue;
						}
					}
					Invoke(m0, mb, null);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver && (object)go != null && !go.m_Destroyed && go.activeInHierarchy)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return received;
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string methodName)
		{
			MethodInfo m = Message(mb.GetType(), methodName);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return null;
			return Invoke(m, mb, null) as IEnumerator;
		}

		// ---------- Invoke ----------

		internal static void AddInvoke(MonoBehaviour mb, string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation { target = mb, method = methodName, due = Time.s_Time + time, rate = repeatRate });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string methodName)
		{
			foreach (Invocation inv in invokes)
				if (ReferenceEquals(inv.target, mb) && (methodName == null || inv.method == methodName)) inv.cancelled = true;
			invokes.RemoveAll(i => i.cancelled);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.cancelled) continue;
				if (inv.target.m_Destroyed) { inv.cancelled = true; continue; }
				if (Time.s_Time + 1e-5 < inv.due) continue;
				if (inv.rate > 0f) inv.due += inv.rate; else inv.cancelled = true;
				MethodInfo m = Message(inv.target.GetType(), inv.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
				else Invoke(m, inv.target, null);
			}
			invokes.RemoveAll(i => i.cancelled);
		}

		// ---------- coroutines ----------

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			GameObject go = mb.m_GameObject;
			if (mb.m_Destroyed || (object)go == null || go.m_IsAsset || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + ((object)go == null ? "" : go.m_Name) + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = mb;
			co.m_Routine = routine;
			co.m_Stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines)
				if (!co.m_Done && ReferenceEquals(co.m_Owner, mb) && match(co)) co.m_Done = true;
		}

		// Runs the coroutine up to its next yield.
		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					co.m_Done = true;
					return;
				}
				if (co.m_Done) return;
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) co.m_Done = true;
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { co.m_Stack.Push(nested); continue; }
				co.m_ResumeFrame = Time.s_FrameCount + 1;
				co.m_ResumeTime = 0;
				co.m_WaitFor = null;
				if (y is WaitForSeconds) co.m_ResumeTime = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
				else if (y is Coroutine) co.m_WaitFor = (Coroutine)y;
				return;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.m_Done) continue;
				MonoBehaviour mb = co.m_Owner;
				if (mb.m_Destroyed || (object)mb.m_GameObject == null || mb.m_GameObject.m_Destroying || !mb.m_GameObject.activeInHierarchy)
				{
					co.m_Done = true;
					continue;
				}
				if (co.m_WaitFor != null && !co.m_WaitFor.m_Done) continue;
				if (Time.s_FrameCount < co.m_ResumeFrame) continue;
				if (Time.s_Time + 1e-5 < co.m_ResumeTime) continue;
				co.m_WaitFor = null;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.m_Done);
		}

		// ---------- destroy ----------

		internal static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			destroys.Add(obj);
		}

		static void RunDestroys()
		{
			while (destroys.Count > 0)
			{
				Object[] due = destroys.ToArray();
				destroys.Clear();
				foreach (Object o in due) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			if (obj is GameObject) DestroyGameObject((GameObject)obj, true);
			else if (obj is Transform)
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if (obj is Component) DestroyComponent((Component)obj, true);
			else obj.m_Destroyed = true;
		}

		internal static void DestroyGameObject(GameObject go, bool callbacks)
		{
			if (go.m_Destroying || go.m_Destroyed) return;
			List<GameObject> all = Subtree(go);
			foreach (GameObject g in all) g.m_Destroying = true;
			if (callbacks && !go.m_IsAsset)
			{
				foreach (GameObject g in all)
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if ((object)mb != null && mb.m_EnableCalled && !mb.m_Destroyed) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
					}
				foreach (GameObject g in all)
					foreach (Component c in g.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if ((object)mb != null && mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
					}
			}
			Transform t = go.m_Transform;
			if ((object)t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components) MarkDestroyed(c);
				g.m_Destroyed = true;
			}
			sceneObjects.RemoveAll(g => g.m_Destroyed);
		}

		static void DestroyComponent(Component c, bool callbacks)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			GameObject go = c.m_GameObject;
			if (callbacks && (object)mb != null && (object)go != null && !go.m_IsAsset)
			{
				if (mb.m_EnableCalled) { mb.m_EnableCalled = false; Call(mb, "OnDisable"); }
				if (mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnDestroy");
			}
			if ((object)go != null) go.m_Components.Remove(c);
			MarkDestroyed(c);
		}

		static void MarkDestroyed(Component c)
		{
			c.m_Destroyed = true;
			c.m_EnableCalled = false;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				CancelInvoke(mb, null);
				StopCoroutines(mb, co => true);
				behaviours.Remove(mb);
			}
			else if (c is Rigidbody) bodies.Remove((Rigidbody)c);
			else if (c is BoxCollider) boxes.Remove((BoxCollider)c);
		}

		// ---------- queries ----------

		// The object and all its descendants, parents first.
		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(go.m_Transform, list);
			return list;
		}

		static void AddSubtree(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children) AddSubtree(c, list);
		}

		// The components of that type on the object and its children.
		internal static List<Component> Collect(GameObject go, Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectIn(go.m_Transform, type, includeInactive, includeInactive || go.activeInHierarchy, list);
			return list;
		}

		static void CollectIn(Transform t, Type type, bool includeInactive, bool parentActive, List<Component> list)
		{
			GameObject g = t.m_GameObject;
			bool active = parentActive && (includeInactive || g.m_ActiveSelf);
			if (!active) return;
			foreach (Component c in g.m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			foreach (Transform ch in t.m_Children) CollectIn(ch, type, includeInactive, true, list);
		}

		internal static List<Object> FindObjects(Type type, bool firstOnly)
		{
			List<Object> list = new List<Object>();
			bool wantGameObjects = type.IsAssignableFrom(typeof(GameObject));
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (wantGameObjects)
				{
					list.Add(go);
					if (firstOnly) return list;
				}
				foreach (Component c in go.m_Components)
				{
					if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
					list.Add(c);
					if (firstOnly) return list;
				}
			}
			return list;
		}

		// First scene object with that name, or matching an "a/b" path ("/a/b": a is a root).
		internal static GameObject FindByName(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool fromRoot = name.StartsWith("/", StringComparison.Ordinal);
			string[] parts = name.Trim('/').Split('/');
			string last = parts[parts.Length - 1];
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (go.m_Destroyed || go.m_Name != last) continue;
				if (!go.activeInHierarchy) continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.m_Parent;
					ok = (object)t != null && t.m_GameObject.m_Name == parts[i];
				}
				if (ok && fromRoot && (object)t.m_Parent != null) ok = false;
				if (ok) return go;
			}
			return null;
		}

		// ---------- frames and scenes ----------

		internal static void Step(float dt)
		{
			if (inFrame) throw new InvalidOperationException("EngineHost.Step was called from inside a frame.");
			if (float.IsNaN(dt) || dt < 0f) dt = 0f;
			inFrame = true;
			try
			{
				Time.BeginFrame(dt);
				RunStarts();
				Time.s_FixedAccumulator += Time.s_DeltaTime;
				while (Time.s_FixedAccumulator >= Time.FixedDeltaTime - 1e-7)
				{
					Time.s_FixedAccumulator -= Time.FixedDeltaTime;
					Time.s_FixedTime += Time.FixedDeltaTime;
					Time.s_InFixed = true;
					try
					{
						RunPhase("FixedUpdate");
						Physics.Simulate(Time.FixedDeltaTime);
					}
					finally { Time.s_InFixed = false; }
				}
				RunStarts();
				RunPhase("Update");
				RunInvokes();
				RunCoroutines();
				RunPhase("LateUpdate");
				RunDestroys();
			}
			finally { inFrame = false; }
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
			}
		}

		internal static void LoadLevel(string name)
		{
			if (inFrame || loading > 0) pendingLoad = name;
			else LoadScene(name);
		}

		internal static void LoadScene(string name)
		{
			Action build;
			if (name == null || !scenes.TryGetValue(name, out build))
				throw new ArgumentException("Scene '" + name + "' is not registered; register it with EngineHost.RegisterScene(\"" + name + "\", build) first.");
			loading++;
			try
			{
				pendingLoad = null;
				foreach (GameObject go in sceneObjects.ToArray())
					if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad) DestroyGameObject(go, true);
				suspend++;
				try { build(); }
				finally { suspend--; }
				activeScene = name;
				if (suspend == 0)
				{
					foreach (GameObject go in sceneObjects.ToArray())
						if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) Reconcile(go);
				}
			}
			finally { loading--; }
			Action<string> loaded = EngineHost.SceneLoaded;
			if (loaded != null) loaded(name);
			if (loading == 0 && !inFrame && pendingLoad != null)
			{
				string next = pendingLoad;
				pendingLoad = null;
				LoadScene(next);
			}
		}

		internal static Object LoadResource(string path)
		{
			Object o;
			if (path == null) return null;
			if (resources.TryGetValue(path, out o)) return o;
			Func<Object> build;
			if (!resourceBuilders.TryGetValue(path, out build)) return null;
			buildingAsset++;
			try { o = build(); }
			finally { buildingAsset--; }
			resources[path] = o;
			return o;
		}

		internal static void Reset()
		{
			foreach (GameObject go in sceneObjects.ToArray()) MarkTreeDestroyed(go);
			foreach (Object o in resources.Values)
			{
				if (o is GameObject) MarkTreeDestroyed((GameObject)o);
				else if ((object)o != null) o.m_Destroyed = true;
			}
			sceneObjects.Clear();
			behaviours.Clear();
			bodies.Clear();
			boxes.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			scenes.Clear();
			resourceBuilders.Clear();
			resources.Clear();
			suspend = 0;
			buildingAsset = 0;
			inFrame = false;
			loading = 0;
			pendingLoad = null;
			activeScene = "";
			quitRequested = false;
		}

		static void MarkTreeDestroyed(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (GameObject g in Subtree(go))
			{
				foreach (Component c in g.m_Components) { c.m_Destroyed = true; c.m_EnableCalled = false; }
				g.m_Destroyed = true;
			}
		}
	}
}

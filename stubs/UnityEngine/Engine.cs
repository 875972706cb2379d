// Stand-in for the Unity engine (Unity is not rebuilt): the frame loop that delivers Unity's
// messages (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy), coroutines,
// deferred destruction, cloning for Instantiate, and the plain physics of triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the frame loop of the scene. Frame first runs pending Start calls, then as many fixed
	/// steps as the scaled time allows, each sending FixedUpdate and stepping Physics. It then
	/// sends Update, resumes coroutines and carries out queued destruction, and finally drops
	/// destroyed objects from the shared lists. Messages reach scripts by reflection through Method
	/// and Call. Notify keeps Awake, OnEnable and OnDisable in step with each object's active and
	/// enabled state.
	/// </summary>
	internal static class Engine
	{
		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<Component> s_components = new List<Component>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static HashSet<long> s_touching = new HashSet<long>();
		internal static bool s_suspended;
		internal static int s_frame;
		internal static float s_fixedTime;

		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Type FindType(string name)
		{
			foreach (Type t in typeof(Engine).Assembly.GetTypes())
			{
				if (t.Name == name && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			throw new ArgumentException("No component type " + name);
		}

		internal static Component Create(Type type, GameObject go)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = go;
			go.m_components.Add(c);
			s_components.Add(c);
			return c;
		}

		internal static IEnumerable<Component> ActiveComponents(Type type)
		{
			foreach (Component c in s_components.ToArray())
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed && c.gameObject.activeInHierarchy)
					yield return c;
			}
		}

		internal static bool PathEndsWith(Transform t, string path)
		{
			string[] parts = path.Split('/');
			for (int i = parts.Length - 1; i >= 0; i--, t = t.m_parent)
			{
				if (t == null || t.name != parts[i])
					return false;
			}
			return true;
		}

		/// <summary>A message method of any access, found by name up to MonoBehaviour, as Unity does.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			s_methods[key] = found;
			return found;
		}

		/// <summary>Calls the message if the script has it; an exception is logged and play goes on.</summary>
		internal static bool Call(MonoBehaviour target, string name, object value = null)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		/// <summary>Delivers Awake on first activation and OnEnable or OnDisable when the state changes.</summary>
		internal static void Notify(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_destroyed || s_suspended)
				return;
			if (!mb.m_awoken && mb.gameObject.activeInHierarchy)
			{
				mb.m_awoken = true;
				Call(mb, "Awake");
			}
			bool enable = mb.m_awoken && mb.m_enabled && !mb.m_destroyed && mb.gameObject.activeInHierarchy;
			if (enable != mb.m_onEnabled)
			{
				mb.m_onEnabled = enable;
				Call(mb, enable ? "OnEnable" : "OnDisable");
			}
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
				Notify(c);
			foreach (Transform child in go.transform.m_children.ToArray())
				Refresh(child.gameObject);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				clone.transform.m_localPosition = position.Value;
				clone.transform.m_localRotation = rotation;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			Refresh(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.m_activeSelf = source.m_activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.m_localPosition = source.transform.m_localPosition;
			go.transform.m_localRotation = source.transform.m_localRotation;
			go.transform.m_localScale = source.transform.m_localScale;
			foreach (Component c in source.m_components)
			{
				if (!(c is Transform) && !c.m_destroyed)
					map[c] = Create(c.GetType(), go);
			}
			foreach (Transform child in source.transform.m_children)
			{
				GameObject childClone = CloneTree(child.gameObject, map);
				childClone.transform.m_parent = go.transform;
				go.transform.m_children.Add(childClone.transform);
			}
			return go;
		}

		/// <summary>Copies what Unity serializes: public and [SerializeField] fields, references into
		/// the cloned hierarchy pointing at the clones.</summary>
		static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
		{
			if (source is Behaviour)
				((Behaviour)target).m_enabled = ((Behaviour)source).m_enabled;
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						f.SetValue(target, CopyValue(f.GetValue(source), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Object mapped;
			if (!ReferenceEquals(obj, null) && map.TryGetValue(obj, out mapped))
				return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			// Values other than Unity objects and arrays, such as lists and instances of
			// serializable classes, are shared by reference between original and clone here,
			// whereas Unity's Instantiate gives the clone its own copies.
			return value;
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		/// <summary>At the end of the frame: OnDisable, then OnDestroy, then the objects are gone.</summary>
		static void ProcessDestroys()
		{
			while (true)
			{
				List<Object> due = new List<Object>();
				foreach (KeyValuePair<Object, float> entry in s_destroyQueue.ToArray())
				{
					if (entry.Value <= Time.time)
					{
						s_destroyQueue.Remove(entry);
						if (entry.Key)
							due.Add(entry.Key);
					}
				}
				if (due.Count == 0)
					return;
				foreach (Object obj in due)
					DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			List<Component> components = new List<Component>();
			GameObject go = obj as GameObject;
			if (go != null)
				CollectTree(go, components);
			else
				components.Add((Component)obj);
			foreach (Component c in components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_onEnabled)
				{
					mb.m_onEnabled = false;
					Call(mb, "OnDisable");
				}
			}
			foreach (Component c in components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_awoken)
					Call(mb, "OnDestroy");
			}
			foreach (Component c in components)
			{
				c.m_destroyed = true;
				c.gameObject.m_components.Remove(c);
			}
			if (go != null)
			{
				if (go.transform.m_parent != null)
					go.transform.m_parent.m_children.Remove(go.transform);
				MarkDestroyed(go);
			}
		}

		static void CollectTree(GameObject go, List<Component> components)
		{
			components.AddRange(go.m_components);
			foreach (Transform child in go.transform.m_children)
				CollectTree(child.gameObject, components);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_destroyed = true;
			foreach (Transform child in go.transform.m_children)
				MarkDestroyed(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because " + owner.name + " is inactive");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_owner = owner;
			co.m_routine = routine;
			if (Step(co))
				s_coroutines.Add(co);
			return co;
		}

		/// <summary>Runs the coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
		static bool Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.m_routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			if (!more)
				return false;
			WaitForSeconds wait = co.m_routine.Current as WaitForSeconds;
			co.m_resumeTime = wait != null ? Time.time + wait.m_seconds : 0f;
			co.m_resumeFrame = s_frame + 1;
			return true;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (!co.m_owner || !co.m_owner.gameObject.activeInHierarchy)
					s_coroutines.Remove(co);
				else if (s_frame >= co.m_resumeFrame && Time.time >= co.m_resumeTime && !Step(co))
					s_coroutines.Remove(co);
			}
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Component c in s_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_started && mb.m_onEnabled && !mb.m_destroyed)
					{
						mb.m_started = true;
						any = true;
						Call(mb, "Start");
					}
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (Component c in s_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_started && mb.m_onEnabled && !mb.m_destroyed)
					Call(mb, message);
			}
		}

		/// <summary>Sends a message with a value to every enabled script (OnApplicationPause and the like).</summary>
		internal static void BroadcastAll(string message, object value)
		{
			foreach (Component c in s_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_onEnabled && !mb.m_destroyed)
					Call(mb, message, value);
			}
		}

		/// <summary>One frame: fixed steps with physics, then Update, coroutines and destruction.</summary>
		internal static void Frame(float realDelta)
		{
			s_frame++;
			Time.realtimeSinceStartup += realDelta;
			float delta = realDelta * Time.timeScale;
			float frameTime = Time.time + delta;
			RunStarts();
			while (s_fixedTime + Time.fixedDeltaTime <= frameTime + 1e-4f)
			{
				s_fixedTime += Time.fixedDeltaTime;
				Time.time = s_fixedTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				RunStarts();
			}
			Time.time = frameTime;
			Time.deltaTime = delta;
			// No LateUpdate is sent in this stub, unlike Unity, which calls it after every Update.
			Broadcast("Update");
			StepCoroutines();
			ProcessDestroys();
			s_components.RemoveAll(c => c.m_destroyed);
			s_objects.RemoveAll(g => g.m_destroyed);
			Input.s_down = false;
			Input.s_up = false;
		}

		/// <summary>Ends every object at once, for a fresh start of the program.</summary>
		internal static void Clear()
		{
			foreach (Component c in s_components)
				c.m_destroyed = true;
			foreach (GameObject go in s_objects)
				go.m_destroyed = true;
			s_components.Clear();
			s_objects.Clear();
			s_coroutines.Clear();
			s_destroyQueue.Clear();
			s_touching.Clear();
			s_frame = 0;
			s_fixedTime = 0f;
		}
	}

	/// <summary>Every fixed step moves rigidbodies by their velocity, then sends OnTriggerEnter to
	/// both objects of each pair of boxes that newly overlap, one of them with a Rigidbody.</summary>
	internal static class Physics
	{
		const int UILayer = 5;

		internal static void Step(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (Component c in Engine.s_components.ToArray())
			{
				if (c.m_destroyed || !c.gameObject.activeInHierarchy)
					continue;
				Rigidbody body = c as Rigidbody;
				if (body != null)
					body.transform.position += body.velocity * dt;
				Collider col = c as Collider;
				if (col != null && col.enabled && c.gameObject.layer != UILayer)
					colliders.Add(col);
			}
			HashSet<long> touching = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// OnTriggerEnter is sent for any overlapping pair here, since these colliders
					// have no isTrigger flag to check, unlike Unity, which sends it only when one
					// of the two colliders is a trigger.
					if ((a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) || !Overlap(a, b))
						continue;
					long key = ((long)a.GetHashCode() << 32) ^ (uint)b.GetHashCode();
					touching.Add(key);
					if (!Engine.s_touching.Contains(key))
						entered.Add(new Collider[] { a, b });
				}
			}
			// Only entry is reported: OnTriggerStay and OnTriggerExit, which Unity also sends, are
			// never called here.
			Engine.s_touching = touching;
			foreach (Collider[] pair in entered)
			{
				Trigger(pair[0], pair[1]);
				Trigger(pair[1], pair[0]);
			}
		}

		static void Trigger(Collider self, Collider other)
		{
			foreach (Component c in self.gameObject.m_components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_destroyed)
					Engine.Call((MonoBehaviour)c, "OnTriggerEnter", other);
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 ca = a.transform.position, cb = b.transform.position;
			Vector3 ha = a.HalfSize(), hb = b.HalfSize();
			// Boxes are compared along the world axes, ignoring rotation, unlike Unity, which
			// tests the rotated shapes.
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y && Math.Abs(ca.z - cb.z) < ha.z + hb.z;
		}
	}
}

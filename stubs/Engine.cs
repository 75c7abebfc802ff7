// Stand-in for the Unity player loop, the host side that Unity itself is. It keeps the live objects
// and runs frames of 1/50 s: Start, FixedUpdate, plain trigger physics, Update, coroutines and
// invokes, then the frame's destroys (with OnDestroy) and scene load. The host lays out scenes
// through SceneBuilder and puts the finger on the screen through Touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static Action<int> SceneBuilder;
		public static readonly List<Exception> Errors = new List<Exception>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string invoke;
			public float repeat;
			public double at;
			public int frame;
			public bool done;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static bool loading;
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount, pendingScene = -1;

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			overlaps.Clear();
			Errors.Clear();
			pendingScene = -1;
			frameCount = 0;
			Time.now = 0;
			Time.timeScale = 1f;
			Input.finger = null;
			Random.InitState(0);
			PlayerPrefs.values = null;
			Social.Reset();
			Advertisement.initialized = false;
		}

		// Live objects, newest first.
		public static IEnumerable<GameObject> Live()
		{
			for (int i = objects.Count - 1; i >= 0; i--)
				if (objects[i].activeInHierarchy) yield return objects[i];
		}

		public static void Touch(float x, float y) { Input.finger = new Vector2(x, y); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null && !go.kept) Kill(go);
			loading = true;
			try { SceneBuilder(sceneBuildIndex); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null) Awaken(go);
		}

		internal static void RequestScene(int sceneBuildIndex) { pendingScene = sceneBuildIndex; }

		/// <summary>
		/// Unlike Unity, where frames vary in length and FixedUpdate runs zero or more times per
		/// frame, each frame here lasts exactly 0.02 s times timeScale and runs FixedUpdate exactly
		/// once, with the same Time.deltaTime for both.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.awoken) Awaken(mb.gameObject);
				if (mb.enabled && !mb.started && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Send(mb, "Start");
				}
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Each("FixedUpdate");
			Physics();
			Each("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.done) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (r.frame < frameCount && Time.now >= r.at - 1e-6)
				{
					if (r.invoke == null) Step(r);
					else
					{
						r.at += r.repeat;
						Send(r.owner, r.invoke);
					}
				}
			}
			routines.RemoveAll(r => r.done);
			foreach (var d in destroys.Where(d => d.Value <= Time.now + 1e-6).ToArray())
			{
				destroys.Remove(d);
				if (d.Key is GameObject go) Kill(go);
				else if (d.Key is Component c && !c.destroyed)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			if (pendingScene >= 0)
			{
				int scene = pendingScene;
				pendingScene = -1;
				LoadScene(scene);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Send(mb, message);
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.awoken)
				{
					mb.awoken = true;
					Send(mb, "Awake");
				}
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			var key = (mb.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			Step(r);
			if (!r.done) routines.Add(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			try { r.done = !r.steps.MoveNext(); }
			catch (Exception e)
			{
				Report(e);
				r.done = true;
			}
			r.frame = frameCount;
			r.at = Time.now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		internal static void Destroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(mb => mb.awoken).ToArray()) Send(mb, "OnDestroy");
			go.transform.SetParent(null, false);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		// Moves bodies by their velocity, then sends OnTriggerEnter to both sides of each box pair
		// that starts to overlap and OnTriggerExit to both sides of each that parts.
		static void Physics()
		{
			foreach (GameObject go in objects.Where(o => o.activeInHierarchy).ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null) continue;
				// Bodies move only by their velocity: there is no gravity, which a Unity Rigidbody
				// applies by default, and no collision response.
				go.transform.position += body.velocity * Time.deltaTime;
				float spin = body.angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg;
				if (spin > 0f) go.transform.rotation = Quaternion.AngleAxis(spin, body.angularVelocity) * go.transform.rotation;
			}
			var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
				.Where(c => c.enabled).Select(c => (collider: c, body: c.attachedRigidbody)).ToList();
			var now = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i].collider, b = colliders[j].collider;
					Rigidbody bodyA = colliders[i].body, bodyB = colliders[j].body;
					if ((bodyA == null && bodyB == null) || (bodyA != null && bodyA == bodyB)) continue;
					Vector3 pa = a.transform.position, pb = b.transform.position;
					// Each enabled collider is an axis-aligned box of its size around its object's
					// position, ignoring rotation and scale, and every overlapping pair gets
					// trigger messages. Unity sends these only when one of the two colliders is a
					// trigger, and other pairs get collision messages instead.
					if (Mathf.Abs(pa.x - pb.x) * 2f < a.size.x + b.size.x && Mathf.Abs(pa.y - pb.y) * 2f < a.size.y + b.size.y
						&& Mathf.Abs(pa.z - pb.z) * 2f < a.size.z + b.size.z)
						now.Add((a, b));
				}
			foreach (var pair in now)
				if (!overlaps.Contains(pair)) Trigger("OnTriggerEnter", pair.Item1, pair.Item2);
			var current = new HashSet<(Collider, Collider)>(now);
			foreach (var pair in overlaps)
				if (!current.Contains(pair)) Trigger("OnTriggerExit", pair.Item1, pair.Item2);
			overlaps = current;
		}

		// A side that was destroyed, switched off or deactivated gets no message, as in Unity.
		static void Trigger(string message, Collider a, Collider b)
		{
			foreach (var (self, other) in new[] { (a, b), (b, a) })
			{
				if (!a.Live || !b.Live) return;
				foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
					Send(mb, message, other);
			}
		}
	}
}

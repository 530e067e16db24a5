// Stand-in for Unity's player (no engine here): the scene list, the current scene's objects and the
// frame loop. The host registers the scenes and drives it; this class is not Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		class Timer {
			public MonoBehaviour owner;
			public float due;
			public int frame;
			public Action run;
		}

		public const int FramesPerSecond = 30;
		static readonly List<string> names = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Action> nextFrame = new List<Action>();
		static List<Timer> timers = new List<Timer>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static int pending = -1, frame;

		public static void AddScene(string name, Action build) {
			names.Add(name);
			builders.Add(build);
		}

		/// <summary>Every object of the scene, inactive ones too.</summary>
		public static IEnumerable<GameObject> All { get { return objects; } }

		/// <summary>Holds a key (its name as Input.GetKeyDown takes it) down for the next frame.</summary>
		public static void Press(string key) {
			Input.down.Add(key);
		}

		public static string Prefs() {
			return string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Load(string name) {
			int index = names.IndexOf(name);
			if (index < 0) {
				Debug.Log("Error: Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			} else {
				pending = index;
			}
		}

		internal static void Load(int index) {
			pending = index;
		}

		/// <summary>One frame: a pending scene swap, then triggers, Start, Update, timers, agents and animations.</summary>
		public static void Frame() {
			if (pending >= 0) {
				objects.Clear();
				timers.Clear();
				touching.Clear();
				Application.loadedLevel = pending;
				pending = -1;
				builders[Application.loadedLevel]();
				Debug.Log("scene " + names[Application.loadedLevel] + " loaded");
				// Awake goes only to enabled scripts on active objects; Unity also wakes disabled
				// scripts on active objects.
				foreach (MonoBehaviour b in Scripts()) Wake(b);
			}
			frame++;
			// A fixed step of timeScale/30 per frame, whereas Unity measures deltaTime from real
			// frame time.
			Time.deltaTime = Time.timeScale / FramesPerSecond;
			Time.time += Time.deltaTime;
			List<Action> now = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action a in now) a();
			Triggers();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour b in scripts) {
				if (!b.started) {
					Wake(b);
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in scripts) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			}
			foreach (Timer t in timers.ToArray()) {
				// Timers, coroutine steps included, stop only when their owner is destroyed; Unity
				// also stops a coroutine when its object is deactivated.
				if (t.due <= Time.time && t.frame < frame && timers.Remove(t) && (t.owner == null || !t.owner.gameObject.destroyed)) t.run();
			}
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList()) {
				NavMeshAgent agent = o.GetComponent<NavMeshAgent>();
				if (agent != null) agent.Step();
				if (o.animation != null) o.animation.Step();
			}
			Input.down.Clear();
		}

		static List<MonoBehaviour> Scripts() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Wake(MonoBehaviour b) {
			if (b.awoken) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		/// <summary>Calls the named method of any visibility, if the script has it; an exception is logged, as Unity does.</summary>
		internal static void Send(MonoBehaviour b, string name, object arg = null) {
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + name);
			}
		}

		/// <summary>Runs after t seconds of scaled time, not before the next frame.</summary>
		internal static void Later(MonoBehaviour owner, float t, Action run) {
			timers.Add(new Timer { owner = owner, due = Time.time + t, frame = frame, run = run });
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Later(owner, wait == null ? 0 : wait.seconds, () => Step(owner, routine));
		}

		internal static void Remove(GameObject o) {
			o.destroyed = true;
			objects.Remove(o);
			foreach (Transform child in o.transform.children) Remove(child.gameObject);
		}

		static void Triggers() {
			// Any two overlapping active sphere colliders raise trigger messages, whereas Unity
			// also needs a Rigidbody and a collider marked as trigger.
			List<SphereCollider> colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<SphereCollider>()).Where(c => c != null).ToList();
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					SphereCollider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius) now.Add((a, b));
				}
			}
			foreach (var p in now) Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching) {
				if (!now.Contains(p)) Touch(p, "OnTriggerExit");
			}
			touching = now;
		}

		static void Touch((SphereCollider a, SphereCollider b) p, string message) {
			p.a.gameObject.SendMessage(message, p.b);
			p.b.gameObject.SendMessage(message, p.a);
		}
	}
}

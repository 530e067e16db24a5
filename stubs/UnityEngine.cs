// Stand-in for the Unity 4 engine (no engine here): the members the game calls, with Unity's names
// and signatures. What only the device or the screen would show prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy(Object obj, float t) {
			// Only a GameObject can be destroyed here, as a component fails the cast; Unity can
			// also destroy a single component.
			Engine.Later(null, t, () => Engine.Remove((GameObject)obj));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Returns an empty object with the clone's name and pose; Unity copies the original's
			// components and children.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null) {
			// A message that no script handles is ignored silently, whereas Unity's default logs
			// an error.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name) {
			// Matches the whole name only; Unity also reads a name containing slashes as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) {
			Engine.Later(this, time, () => Engine.Send(this, methodName));
		}

		/// <summary>Runs to the first yield at once; the rest on scaled time, ending with the object.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Engine.Step(this, routine);
			return new Coroutine();
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Each object keeps its own world values, so moving a parent does not carry its children
		/// along as Unity does.
		/// </summary>
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Quaternion rotation { get { return new Quaternion { eulerAngles = eulerAngles }; } set { eulerAngles = value.eulerAngles; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		/// <summary>Turns about the vertical axis to face the point.</summary>
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			eulerAngles = new Vector3(0, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	/// <summary>A clip plays for its length; Play leaves a clip that is still playing as it is.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;

		public AnimationState this[string name] { get { return states.GetValueOrDefault(name); } }

		/// <summary>The host's way to give a clip (Unity keeps clips in the scene).</summary>
		public void AddClip(string name, float length) {
			states[name] = new AnimationState { name = name, length = length };
		}

		public bool Play(string animation) {
			if (!states.ContainsKey(animation)) return false;
			if (!IsPlaying(animation)) states[animation].time = 0;
			playing = states[animation];
			return true;
		}

		public void Stop(string name) {
			if (IsPlaying(name)) playing = null;
		}

		public bool IsPlaying(string name) {
			return playing != null && playing.name == name && playing.time < playing.length;
		}

		internal void Step() {
			if (playing != null) playing.time += Time.deltaTime;
		}
	}

	public class AnimationState {
		public string name;
		public float length;
		internal float time;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>
		/// Stays true after Play until Stop, since clips have no length here; in Unity it turns
		/// false when the clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Stop() {
			if (isPlaying) Debug.Log("sound: " + gameObject.name + " stops " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			Debug.Log("sound: " + gameObject.name + " plays " + clip.name);
		}
	}

	public class Camera : Behaviour {
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	/// <summary>Walks straight toward its destination at its speed.</summary>
	public class NavMeshAgent : Behaviour {
		/// <summary>
		/// acceleration and stoppingDistance have no effect here, and the agent moves at full speed
		/// straight to the exact destination. Unity's agent accelerates and stops within
		/// stoppingDistance.
		/// </summary>
		public float speed = 3.5f, acceleration = 8, stoppingDistance;
		public bool pathPending, hasPath;
		public Vector3 velocity;
		Vector3 target;

		public Vector3 destination {
			get { return target; }
			set { target = value; hasPath = true; }
		}

		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }

		internal void Step() {
			velocity = new Vector3();
			if (!enabled || !hasPath) return;
			Vector3 d = target - transform.position;
			if (d.magnitude <= speed * Time.deltaTime) {
				transform.position = target;
				hasPath = false;
			} else {
				velocity = d * (speed / d.magnitude);
				transform.position += velocity * Time.deltaTime;
			}
		}
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class TextMesh : Component {
		public string text;
	}

	public static class Resources {
		/// <summary>Reads Resources/ beside the game: a .png gives a Sprite, another file a GameObject outside the scene.</summary>
		public static Object Load(string path) {
			string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
			if (files.Length == 0) return null;
			if (files[0].EndsWith(".png")) return new Sprite { name = path };
			GameObject prefab = new GameObject(path);
			Engine.objects.Remove(prefab);
			return prefab;
		}

		public static Object Load(string path, Type systemTypeInstance) {
			// The type is ignored, unlike Unity, which returns only an asset of that type.
			return Load(path);
		}
	}

	/// <summary>Holds its values for the process.</summary>
	public static class PlayerPrefs {
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) {
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		/// <summary>The scene is swapped after the frame.</summary>
		public static void LoadLevel(string name) {
			Engine.Load(name);
		}

		public static void LoadLevel(int index) {
			Engine.Load(index);
		}

		public static void Quit() {
			// Only logs and the process goes on, whereas Unity's player would close.
			Debug.Log("application: quit");
		}

		public static void OpenURL(string url) {
			Debug.Log("application: open " + url);
		}

		/// <summary>No renderer here: writes an empty placeholder file of that name.</summary>
		public static void CaptureScreenshot(string filename, int superSize) {
			File.WriteAllBytes(filename, new byte[0]);
			Debug.Log("screenshot: " + filename + " at size " + superSize);
		}
	}

	public enum KeyCode { Escape, F }

	public static class Input {
		internal static HashSet<string> down = new HashSet<string>();

		public static bool GetKeyDown(string name) {
			return down.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key.ToString().ToLowerInvariant());
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Handheld {
		public static void Vibrate() {
			Debug.Log("device: vibrate");
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine {
	}
}

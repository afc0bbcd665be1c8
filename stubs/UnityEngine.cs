// Stand-in for the Unity engine: not Unity, only the part of UnityEngine and UnityEngine.UI that the
// game's scripts call, behaving as Unity does where they rely on it, and the host's part (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destroys at once and only GameObjects, since the cast throws for a component; Unity
		/// destroys after the frame's Update and also removes single components.
		/// </summary>
		public static void Destroy(Object obj) { Host.Destroy((GameObject)obj); }
		/// <summary>
		/// Takes only a GameObject, whereas Unity also accepts a component and keeps its
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static Object FindObjectOfType(Type type) { return Live().FirstOrDefault(type.IsInstanceOfType); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Live().OfType<T>().ToArray(); }
		static IEnumerable<Component> Live() {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag(string tag) { return this.tag == tag; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) {
				Host.Send(b, "Awake");
				if (activeInHierarchy) Host.Send(b, "OnEnable");
				Host.starts.Add(b);
			}
			return c;
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Host.Activate(this, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
	}

	public class Transform : Component, IEnumerable {
		List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		/// <summary>
		/// Matches only a direct child's exact name; Unity's FindChild also accepts a path with
		/// slashes.
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { Host.Step(new Host.Routine { owner = this, body = routine }); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }

	public record struct Vector3(float x, float y, float z);

	public record struct Color(float r, float g, float b, float a) {
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true from here on, while Unity's turns false when the clip ends or when
		/// there is no clip.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public enum SystemLanguage { Chinese, English, Japanese, Unknown }

	public static class Application {
		public static string loadedLevelName { get; private set; }

		public static SystemLanguage systemLanguage {
			get {
				// Reads the current .NET culture where Unity asks the device, and knows only four
				// values.
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName) {
					case "ja": return SystemLanguage.Japanese;
					case "zh": return SystemLanguage.Chinese;
					case "en": return SystemLanguage.English;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// Destroys every object that DontDestroyOnLoad did not keep.
		public static void LoadLevel(string name) {
			foreach (GameObject g in GameObject.all.ToArray()) {
				// Destroys at once and loads no objects of the named scene; Unity finishes the
				// load later and builds the new scene's objects.
				if (!g.kept && g.transform.parent == null) Host.Destroy(g);
			}
			loadedLevelName = name;
		}
	}

	/// The host's part: frames in game time, clicks, and the fields a scene file sets.
	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
		}

		internal static List<MonoBehaviour> starts = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		public static float time { get; private set; }

		/// Empties the world, as a fresh start of the program.
		public static void Reset() {
			foreach (GameObject g in GameObject.all.ToArray()) Kill(g);
			starts.Clear();
			routines.Clear();
			time = 0f;
			AudioListener.pause = false;
		}

		/// Advances game time, calls the pending Start messages, then the coroutines that are due.
		public static void Frame(float seconds) {
			time += seconds;
			List<MonoBehaviour> ready;
			while ((ready = starts.FindAll(b => b.gameObject.activeInHierarchy)).Count > 0) {
				foreach (MonoBehaviour b in ready) {
					starts.Remove(b);
					Send(b, "Start");
				}
			}
			foreach (Routine r in routines.FindAll(r => r.due <= time)) {
				if (routines.Remove(r)) Step(r);
			}
		}

		public static void Wire(UI.Button button, Component target, string method) {
			button.target = target;
			button.method = method;
		}

		public static void Click(UI.Button button) {
			if (button.interactable && button.gameObject.activeInHierarchy) Send(button.target, button.method);
		}

		public static void Set(Object target, string field, object value) {
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}

		internal static void Send(Component target, string message) {
			MethodInfo m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Step(Routine r) {
			if (r.body.MoveNext()) {
				r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
				routines.Add(r);
			}
		}

		internal static void Activate(GameObject go, bool on) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour b) {
					if (!on) routines.RemoveAll(r => r.owner == b);
					Send(b, on ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform) {
				if (child.gameObject.activeSelf) Activate(child.gameObject, on);
			}
		}

		internal static void Destroy(GameObject go) {
			go.SetActive(false);
			go.transform.parent = null;
			Kill(go);
		}

		static void Kill(GameObject go) {
			foreach (Transform child in go.transform) Kill(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			GameObject.all.Remove(go);
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		internal Component target;
		internal string method;
		public bool interactable = true;
	}
}

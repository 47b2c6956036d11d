// Stand-in for the Unity engine (namespace UnityEngine): the objects, components and messages that the
// scripts use, and the engine's frame loop, which the example drives with typed commands (Engine).
// Nothing is rendered: `look` prints what the screen would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string objectName;
	internal bool destroyed;
	public virtual string name { get { return objectName; } set { objectName = value; } }

	public static implicit operator bool (Object o) {
		return o != null && !o.destroyed;
	}

	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		Transform t = original as Transform;
		GameObject clone = (t != null ? t.gameObject : (GameObject)original).Clone(null);
		clone.name += "(Clone)";
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		clone.Enter();
		if (t != null) return clone.transform;
		return clone;
	}

	/// <summary>
	/// Only a GameObject can be destroyed here: a component or asset fails the cast, where Unity
	/// destroys it.
	/// </summary>
	public static void Destroy (Object obj, float t) {
		Engine.doomed.Add(new KeyValuePair<GameObject, double>((GameObject)obj, Engine.now + t));
	}
}

public class GameObject : Object {
	/// <summary>The engine's built-in tags and those the project defines; any other tag throws.</summary>
	static readonly string[] tags = { "Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController", "Zombie", "Pickup" };
	string tagName = "Untagged";
	public string tag {
		get { return tagName; }
		set { tagName = Array.IndexOf(tags, value) >= 0 ? value : throw new UnityException("Tag: " + value + " is not defined."); }
	}
	public readonly Transform transform = new Transform();
	internal bool active = true, inLevel;
	internal List<Component> components = new List<Component>();

	/// <summary>Host: an object of the level being built.</summary>
	public GameObject (string name) : this(name, true) {}

	internal GameObject (string name, bool inLevel) {
		this.name = name;
		this.inLevel = inLevel;
		transform.gameObject = this;
		if (inLevel) Engine.objects.Add(this);
	}

	/// <summary>Host: adds a component; Awake reaches it at once unless its level is being built.</summary>
	public T AddComponent<T> () where T : Component, new() {
		T c = new T();
		c.gameObject = this;
		components.Add(c);
		if (inLevel && !Engine.loading) Engine.Send(c, "Awake");
		return c;
	}

	public T GetComponent<T> () where T : Component {
		foreach (Component c in components) if (c is T) return (T)c;
		return null;
	}

	/// <summary>
	/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
	/// behaviours.
	/// </summary>
	public void SetActive (bool value) {
		active = value;
	}

	internal bool live {
		get { return active && inLevel && !destroyed && (transform.parent == null || transform.parent.gameObject.live); }
	}

	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Light light { get { return GetComponent<Light>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	public static GameObject Find (string name) {
		// A name with slashes is matched as a whole here, where Unity reads it as a path through
		// the hierarchy.
		return Engine.objects.Find(g => g.name == name && g.live);
	}

	public static GameObject FindGameObjectWithTag (string tag) {
		return Engine.objects.Find(g => g.tag == tag && g.live);
	}

	public static GameObject[] FindGameObjectsWithTag (string tag) {
		return Engine.objects.FindAll(g => g.tag == tag && g.live).ToArray();
	}

	internal GameObject Clone (Transform parent) {
		GameObject g = new GameObject(name, false);
		g.tag = tag;
		g.active = active;
		g.transform.parent = parent;
		g.transform.localPosition = transform.localPosition;
		g.transform.localRotation = transform.localRotation;
		foreach (Component c in components) {
			Component k = c.Copy();
			k.gameObject = g;
			g.components.Add(k);
		}
		foreach (Transform child in transform.children) child.gameObject.Clone(g.transform);
		return g;
	}

	internal void Enter () {
		inLevel = true;
		Engine.objects.Add(this);
		// Awake goes to every component even on an inactive object, where Unity waits until the
		// object becomes active.
		foreach (Component c in components) Engine.Send(c, "Awake");
		foreach (Transform child in transform.children) child.gameObject.Enter();
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } }
	public Light light { get { return gameObject.light; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

	public T GetComponent<T> () where T : Component {
		return gameObject.GetComponent<T>();
	}

	internal virtual Component Copy () {
		return (Component)MemberwiseClone();
	}

	/// <summary>What `look` tells of this component.</summary>
	internal virtual string Describe () {
		return "";
	}
}

public class Transform : Component {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	internal Vector3 localPosition;
	internal Quaternion localRotation = new Quaternion(0, 0, 0, 1);

	/// <summary>Host: the parent; the child keeps its place in the world.</summary>
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
			position = p;
			rotation = r;
		}
	}

	public Vector3 position {
		// No scale enters here; in Unity the parents' scale also multiplies the local position.
		get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
		set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
	}

	public Quaternion rotation {
		get { return parent == null ? localRotation : parent.rotation * localRotation; }
		set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
	}

	public Vector3 eulerAngles {
		get { return rotation.eulerAngles; }
		set { rotation = Quaternion.Euler(value); }
	}

	public void LookAt (Transform target) {
		LookAt(target.position);
	}

	public void LookAt (Vector3 worldPosition) {
		rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public void Rotate (Vector3 eulerAngles) {
		localRotation = localRotation * Quaternion.Euler(eulerAngles);
	}

	public Transform FindChild (string name) {
		return children.Find(c => c.name == name);
	}

	public Vector3 TransformDirection (Vector3 direction) {
		return rotation * direction;
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void Invoke (string methodName, float time) {
		Engine.invokes.Add(new Engine.Call(this, methodName, Engine.now + time));
	}

	public void CancelInvoke (string methodName) {
		Engine.invokes.RemoveAll(c => c.owner == this && c.method == methodName);
	}

	/// <summary>
	/// Returns nothing here, where Unity returns a Coroutine that can be yielded or stopped.
	/// </summary>
	public void StartCoroutine (IEnumerator routine) {
		string type = routine.GetType().Name;
		Engine.Call r = new Engine.Call(this, type.Substring(1, Math.Max(0, type.IndexOf('>') - 1)), 0);
		r.routine = routine;
		Engine.routines.Add(r);
		Engine.Step(r);
	}

	public void StartCoroutine (string methodName, object value) {
		StartCoroutine((IEnumerator)Engine.Send(this, methodName, value));
	}

	/// <summary>
	/// Coroutines started from an IEnumerator are stopped by name here too, while Unity's string
	/// form stops only those started by name.
	/// </summary>
	public void StopCoroutine (string methodName) {
		foreach (Engine.Call r in Engine.routines) if (r.owner == this && r.method == methodName) r.done = true;
	}

	public static void print (object message) {
		Debug.Log(message);
	}
}

public class UnityException : Exception {
	public UnityException (string message) : base(message) {}
}

public class WaitForSeconds {
	internal float seconds;

	public WaitForSeconds (float seconds) {
		this.seconds = seconds;
	}
}

public class ExecuteInEditMode : Attribute {}

public class AddComponentMenu : Attribute {
	public AddComponentMenu (string menuName) {}
}

/// <summary>
/// Host: runs the levels that the example builds on the engine's frame loop, driven by typed commands.
/// </summary>
public static class Engine {
	internal class Call {
		internal MonoBehaviour owner;
		internal string method;
		internal double due;
		internal int frame;
		internal IEnumerator routine;
		internal bool done;

		internal Call (MonoBehaviour owner, string method, double due) {
			this.owner = owner;
			this.method = method;
			this.due = due;
		}
	}

	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Call> invokes = new List<Call>(), routines = new List<Call>();
	internal static List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
	internal static List<string> gui = new List<string>();
	internal static System.Random random = new System.Random();
	internal static double now, levelStart;
	internal static float deltaTime;
	internal static int frame, loadedLevel, nextLevel;
	internal static bool loading, quit, guiClick;
	internal static string last;
	internal static KeyCode? keyDown;
	internal static Vector2 click;
	internal static Touch[] touches = new Touch[0];
	static KeyCode? key;
	static bool clicked, fingerDown;
	static Vector2? finger;
	static Action<int> build;
	static TextWriter output;
	static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
	static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

	/// <summary>Starts a run at the given level and carries out each line of input until quit or its end.</summary>
	public static void Run (Action<int> levels, int level, TextReader input, TextWriter writer) {
		Start(levels, level, writer);
		string line;
		while (!quit && (line = input.ReadLine()) != null) Command(line);
	}

	/// <summary>Starts a run: the engine's state as at launch, then the level loaded.</summary>
	public static void Start (Action<int> levels, int level, TextWriter writer) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		build = levels;
		output = writer;
		now = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		PlayerPrefs.values.Clear();
		quit = clicked = false;
		key = null;
		finger = null;
		last = null;
		Load(level);
	}

	/// <summary>One typed command: wait S, key NAME, click X Y, touch X Y, release, look or quit.</summary>
	public static void Command (string line) {
		string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
			case "wait":
				for (int n = (int)Math.Round(float.Parse(w[1]) * 60); n > 0 && !quit; n--) Frame();
				break;
			case "key":
				key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				break;
			case "click":
				click = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
				clicked = true;
				break;
			case "touch":
				finger = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
				fingerDown = true;
				break;
			case "release":
				finger = null;
				break;
			case "look":
				Look();
				break;
			case "quit":
				quit = true;
				break;
			default:
				throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Print("unknown command: " + line);
		}
	}

	internal static void Print (string line) {
		last = line;
		output.WriteLine(line);
	}

	static void Frame () {
		frame++;
		deltaTime = Time.timeScale / 60;
		now += deltaTime;
		keyDown = key;
		key = null;
		touches = finger == null ? new Touch[0] : new Touch[] { new Touch(fingerDown ? TouchPhase.Began : TouchPhase.Stationary, finger.Value) };
		fingerDown = false;
		bool mouse = clicked;
		clicked = false;

		Each("Start");
		// FixedUpdate runs exactly once a frame here; Unity runs it on a fixed 0.02 second step,
		// so zero or several times in a frame.
		Each("FixedUpdate");
		foreach (GameObject g in objects.ToArray()) {
			// Velocity moves the object with no gravity, drag or collision, unlike a Unity
			// Rigidbody, which falls under gravity by default.
			if (g.live && g.rigidbody != null) g.transform.position += g.rigidbody.velocity * deltaTime;
		}
		Triggers();
		RaycastHit hit;
		if (mouse && Camera.main && Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(click.x / Screen.width, 1 - click.y / Screen.height, 0)), out hit, float.PositiveInfinity)) {
			SendAll(hit.collider.gameObject, "OnMouseDown");
		}
		Each("Update");
		foreach (Call c in invokes.ToArray()) {
			if (c.due <= now + 1e-6 && invokes.Remove(c) && !c.owner.gameObject.destroyed) Send(c.owner, c.method);
		}
		foreach (Call r in routines.ToArray()) {
			if (!r.done && r.frame < frame && r.due <= now + 1e-6 && !r.owner.gameObject.destroyed) Step(r);
		}
		routines.RemoveAll(r => r.done);
		gui.Clear();
		foreach (GameObject g in objects.ToArray()) {
			Camera camera = g.GetComponent<Camera>();
			if (g.live && camera != null && camera.enabled) SendAll(g, "OnRenderImage", new RenderTexture(), new RenderTexture());
		}
		guiClick = mouse;
		Each("OnGUI");
		foreach (KeyValuePair<GameObject, double> d in doomed.ToArray()) {
			if (d.Value <= now + 1e-6 && doomed.Remove(d)) Remove(d.Key);
		}
		if (nextLevel >= 0) Load(nextLevel);
	}

	static void Load (int level) {
		foreach (GameObject g in objects) g.destroyed = true;
		objects.Clear();
		invokes.Clear();
		routines.Clear();
		doomed.Clear();
		touching.Clear();
		gui.Clear();
		nextLevel = -1;
		loadedLevel = level;
		levelStart = now;
		Print("load level " + level);
		loading = true;
		build(level);
		loading = false;
		// Inactive objects get Awake here too at load, unlike in Unity.
		foreach (GameObject g in objects.ToArray()) foreach (Component c in g.components) Send(c, "Awake");
	}

	static void Remove (GameObject g) {
		g.destroyed = true;
		objects.Remove(g);
		if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
	}

	/// <summary>Sends a message to every enabled, started behaviour of the active objects (Start: to those not started).</summary>
	static void Each (string message) {
		foreach (GameObject g in objects.ToArray()) {
			foreach (Component c in g.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !b.enabled || !g.live || b.started != (message != "Start")) continue;
				b.started = true;
				Send(b, message);
			}
		}
	}

	static void SendAll (GameObject g, string message, params object[] args) {
		foreach (Component c in g.components.ToArray()) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.enabled) Send(b, message, args);
		}
	}

	internal static object Send (Component c, string message, params object[] args) {
		if (!(c is MonoBehaviour)) return null;
		string id = c.GetType().FullName + "." + message;
		MethodInfo m;
		if (!methods.TryGetValue(id, out m)) {
			methods[id] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		if (m == null) return null;
		try {
			return m.Invoke(c, args);
		}
		catch (TargetInvocationException e) {
			Report(e.InnerException);
			return null;
		}
	}

	internal static void Step (Call r) {
		r.frame = frame;
		try {
			if (!r.routine.MoveNext()) r.done = true;
		}
		catch (Exception e) {
			r.done = true;
			Report(e);
		}
		WaitForSeconds w = r.done ? null : r.routine.Current as WaitForSeconds;
		r.due = now + (w != null ? w.seconds : 0);
	}

	static void Report (Exception e) {
		Print("exception: " + e.GetType().Name + ": " + e.Message);
	}

	internal static List<SphereCollider> Colliders () {
		List<SphereCollider> all = new List<SphereCollider>();
		foreach (GameObject g in objects) {
			SphereCollider c = g.GetComponent<SphereCollider>();
			if (c != null && g.live) all.Add(c);
		}
		return all;
	}

	static void Triggers () {
		List<SphereCollider> all = Colliders();
		for (int i = 0; i < all.Count; i++) {
			for (int j = i + 1; j < all.Count; j++) {
				SphereCollider a = all[i], b = all[j];
				KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
				// Trigger events need no Rigidbody here, though Unity needs one on either object,
				// and a pair that separates just leaves the set with no OnTriggerExit sent.
				if (!a.isTrigger && !b.isTrigger) continue;
				if (Vector3.Distance(a.Center, b.Center) >= a.radius + b.radius) touching.Remove(pair);
				else if (touching.Add(pair)) {
					SendAll(a.gameObject, "OnTriggerEnter", b);
					SendAll(b.gameObject, "OnTriggerEnter", a);
				}
			}
		}
	}

	static void Look () {
		Print(string.Format("level {0}, time {1:0.00}, timeScale {2}, volume {3}", loadedLevel, Time.timeSinceLevelLoad, Time.timeScale, AudioListener.volume));
		foreach (string element in gui) Print("  " + element);
		foreach (GameObject g in objects) {
			if (!g.live) continue;
			string line = "  " + g.name + " [" + g.tag + "] " + g.transform.position, angles = g.transform.eulerAngles.ToString();
			if (angles != "(0.00, 0.00, 0.00)") line += " rotation " + angles;
			foreach (Component c in g.components) line += c.Describe();
			Print(line);
		}
	}

	/// <summary>Host: an object kept outside the level, to be instantiated.</summary>
	public static GameObject Prefab (string name) {
		return new GameObject(name, false);
	}
}
}

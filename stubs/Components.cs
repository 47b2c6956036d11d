// Stand-in for the Unity engine (namespace UnityEngine): its components, assets and services (time,
// input, GUI, physics, level loading), with the members that the scripts call. Nothing is rendered or heard:
// each keeps the state that `look` shows.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Camera : Behaviour {
	public Rect rect = new Rect(0, 0, 1, 1);
	public float fieldOfView = 60;

	/// <summary>The enabled camera tagged "MainCamera".</summary>
	public static Camera main {
		get {
			foreach (GameObject g in Engine.objects) {
				Camera c = g.GetComponent<Camera>();
				if (c != null && c.enabled && g.live && g.tag == "MainCamera") return c;
			}
			return null;
		}
	}

	public Ray ViewportPointToRay (Vector3 position) {
		float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
		Vector3 d = new Vector3((position.x * 2 - 1) * h * Screen.width / Screen.height, (position.y * 2 - 1) * h, 1);
		return new Ray(transform.position, transform.rotation * d);
	}

	internal override string Describe () {
		return " camera " + rect;
	}
}

public class Animator : Behaviour {
	Dictionary<string, int> integers = new Dictionary<string, int>();

	public void SetInteger (string name, int value) {
		integers[name] = value;
	}

	internal override Component Copy () {
		Animator a = (Animator)base.Copy();
		a.integers = new Dictionary<string, int>(integers);
		return a;
	}

	internal override string Describe () {
		string s = "";
		foreach (KeyValuePair<string, int> i in integers) s += " " + i.Key + "=" + i.Value;
		return s;
	}
}

public class AudioClip : Object {}

public class AudioListener {
	public static float volume = 1;
}

/// <summary>Plays from Play to Stop.</summary>
public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1;
	bool playing;
	public bool isPlaying { get { return playing; } }

	public void Play () {
		playing = true;
	}

	public void Stop () {
		playing = false;
	}

	internal override string Describe () {
		return " audio " + (playing ? "playing " + (clip ? clip.name : "") : "stopped");
	}
}

public class Light : Behaviour {
	public Color color = new Color(1, 1, 1);
	public Texture cookie;

	internal override string Describe () {
		return " light " + color + (cookie ? " cookie " + cookie.name : "");
	}
}

/// <summary>
/// A new system here stays stopped until Play is called, while in Unity a particle system plays on
/// awake by default.
/// </summary>
public class ParticleSystem : Component {
	bool playing;

	public void Play () {
		playing = true;
	}

	public void Stop () {
		playing = false;
	}

	internal override string Describe () {
		return " particles " + (playing ? "playing" : "stopped");
	}
}

public class Rigidbody : Component {
	public Vector3 velocity;
}

public class Collider : Component {
	public bool isTrigger;
}

public class SphereCollider : Collider {
	public Vector3 center;
	public float radius = 0.5f;
	/// <summary>
	/// The centre offset is added as is, without the object's rotation or scale, which Unity
	/// applies to it.
	/// </summary>
	internal Vector3 Center { get { return transform.position + center; } }
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();

	internal override Component Copy () {
		Renderer r = (Renderer)base.Copy();
		r.material = new Material();
		r.material.mainTexture = material.mainTexture;
		return r;
	}

	internal override string Describe () {
		return " renderer " + (enabled ? "on" : "off") + (material.mainTexture ? " " + material.mainTexture.name : "");
	}
}

public class Material : Object {
	public Texture mainTexture;
	internal Dictionary<string, float> floats = new Dictionary<string, float>();

	public void SetFloat (string propertyName, float value) {
		floats[propertyName] = value;
	}
}

public class Texture : Object {}
public class Texture2D : Texture {}
public class Cubemap : Texture {}
public class RenderTexture : Texture {}

public class Graphics {
	/// <summary>Nothing is drawn: `look` tells that the image went through the material, with its values.</summary>
	public static void Blit (RenderTexture source, RenderTexture dest, Material mat) {
		string line = "Blit through material";
		foreach (KeyValuePair<string, float> f in mat.floats) line += " " + f.Key + " " + f.Value.ToString("0.####");
		Engine.gui.Add(line);
	}
}

public class Physics {
	/// <summary>The nearest sphere collider that the ray enters within the distance.</summary>
	public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
		hitInfo = new RaycastHit();
		foreach (SphereCollider c in Engine.Colliders()) {
			Vector3 o = c.Center - ray.origin;
			float along = Vector3.Dot(o, ray.direction), miss = Vector3.Dot(o, o) - along * along;
			if (miss > c.radius * c.radius) continue;
			float t = along - (float)Math.Sqrt(c.radius * c.radius - miss);
			if (t < 0 || t > distance || (hitInfo.collider != null && t >= hitInfo.distance)) continue;
			hitInfo.collider = c;
			hitInfo.distance = t;
			hitInfo.point = ray.origin + ray.direction * t;
		}
		return hitInfo.collider != null;
	}

	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
		return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
	}
}

public class Resources {
	/// <summary>The art is missing: a blank placeholder named path.</summary>
	public static T Load<T> (string path) where T : Object, new() {
		T asset = new T();
		asset.name = path;
		return asset;
	}
}

/// <summary>Kept in memory for the run.</summary>
public class PlayerPrefs {
	internal static Dictionary<string, int> values = new Dictionary<string, int>();

	public static int GetInt (string key) {
		int value;
		values.TryGetValue(key, out value);
		return value;
	}

	public static void SetInt (string key, int value) {
		values[key] = value;
	}
}

public class Debug {
	/// <summary>Prints the message, unless it was the line printed just before.</summary>
	public static void Log (object message) {
		if ("" + message != Engine.last) Engine.Print("" + message);
	}

	/// <summary>
	/// Does nothing here; Unity draws the line in the Scene view.
	/// </summary>
	public static void DrawLine (Vector3 start, Vector3 end, Color color) {}

	public static void DrawRay (Vector3 start, Vector3 dir, Color color) {}
}

/// <summary>60 frames to a second, scaled by timeScale, which level loads keep.</summary>
public class Time {
	public static float timeScale = 1;
	public static float deltaTime { get { return Engine.deltaTime; } }
	public static float time { get { return (float)Engine.now; } }
	public static float timeSinceLevelLoad { get { return (float)(Engine.now - Engine.levelStart); } }
}

public enum KeyCode { Escape = 27 }

public enum TouchPhase { Began, Moved, Stationary }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position;

	internal Touch (TouchPhase phase, Vector2 position) {
		this.phase = phase;
		this.position = position;
	}
}

public class Input {
	public static Touch[] touches { get { return Engine.touches; } }

	public static bool GetKeyDown (KeyCode key) {
		return Engine.keyDown == key;
	}
}

public class Screen {
	/// <summary>
	/// A fixed 1200 by 800 screen that any code can overwrite; Unity's values are read-only and
	/// report the actual window.
	/// </summary>
	public static int width = 1200, height = 800;
}

public class Application {
	public static int loadedLevel { get { return Engine.loadedLevel; } }

	/// <summary>The level is loaded at the end of the frame.</summary>
	public static void LoadLevel (int index) {
		Engine.nextLevel = index;
	}

	public static void Quit () {
		Engine.Print("quit");
		Engine.quit = true;
	}

	public static void OpenURL (string url) {
		Engine.Print("open URL " + url);
	}
}

public class GUIStyleState {
	public Texture2D background;
}

public class GUIStyle {
	public string name;
	public GUIStyleState normal = new GUIStyleState();
}

public class GUISkin : Object {
	public GUIStyle button;
}

/// <summary>Records what each frame draws; a click goes to the first button drawn that holds it.</summary>
public class GUI {
	public static GUISkin skin = new GUISkin();

	public static bool Button (Rect position, Texture image) {
		return Pressed(image.name, position);
	}

	public static bool Button (Rect position, string text) {
		return Pressed(text, position);
	}

	public static bool Button (Rect position, string text, GUIStyle style) {
		// The text is ignored and the style's name is recorded instead, where Unity draws the text
		// in that style.
		return Pressed(style.name, position);
	}

	static bool Pressed (string what, Rect position) {
		Engine.gui.Add("Button " + what + " " + position);
		if (!Engine.guiClick || !position.Contains(Engine.click)) return false;
		Engine.guiClick = false;
		return true;
	}

	public static void DrawTexture (Rect position, Texture image) {
		Engine.gui.Add("DrawTexture " + image.name + " " + position);
	}

	public static void Box (Rect position, string text, GUIStyle style) {
		// The text is ignored here as well; Unity draws it inside the box.
		Engine.gui.Add("Box " + style.name + " " + position);
	}
}
}

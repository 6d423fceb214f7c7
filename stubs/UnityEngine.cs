// Stand-in for the Unity engine: scene, frames, motion, coroutines, input and prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 { public float x, y; }

public struct Vector3 (float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public static Vector3 operator * (Vector3 v, float f) => new (v.x * f, v.y * f, v.z * f);
	public static Vector3 operator / (Vector3 v, float f) => new (v.x / f, v.y / f, v.z / f);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
}

public struct Quaternion
{
	public Vector3 eulerAngles;
	public static Quaternion identity => default;
	public static Quaternion Euler (float x, float y, float z) => new () { eulerAngles = new (x, y, z) };
}

public enum KeyCode { Escape }

public class WaitForSeconds (float seconds) { public float seconds = seconds; }

public class Object
{
	public static List<GameObject> scene = new ();

	/// <summary>
	/// The copy is always active and gets no children, unlike Unity, which keeps the original's
	/// active state and clones its children.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
	{
		var o = (GameObject)original;
		var copy = new GameObject { tag = o.tag };
		foreach (var c in o.components.Where (c => c is not Transform))
			copy.Add ((Component)c.MemberwiseClone ());
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	/// <summary>
	/// Removal happens at once here, unlike Unity, which destroys at the end of the frame.
	/// </summary>
	public static void Destroy (GameObject obj)
	{
		scene.Remove (obj);
		obj.SendMessage ("OnDestroy");
		foreach (var g in scene.Where (g => g.transform.parent == obj.transform).ToList ())
			Destroy (g);
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody> ();
	public AudioSource audio => gameObject.GetComponent<AudioSource> ();
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 forward { get { var a = rotation.eulerAngles.y * MathF.PI / 180; return new (MathF.Sin (a), 0, MathF.Cos (a)); } }
}

public class Rigidbody : Component
{
	public Vector3 velocity;
	public Vector3 position { get => transform.position; set => transform.position = value; }
	public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
}

public class AudioSource : Component { public int plays; public void Play () => plays++; }

public class Collider : Component { }

public class MonoBehaviour : Component
{
	public bool enabled = true;
	bool started;
	static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new ();

	public void StartCoroutine (IEnumerator routine)
	{
		if (routine.MoveNext ())
			routines.Add ((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	internal void Call (string name, params object[] args) =>
		GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);

	static void Each (bool starting, params string[] names)
	{
		foreach (var s in scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ())
			if (s.started != starting && s.enabled && s.gameObject.activeInHierarchy && scene.Contains (s.gameObject))
			{
				s.started = true;
				foreach (var name in names)
					s.Call (name);
			}
	}

	public static void Frame (float dt)
	{
		Each (true, "Awake", "Start");
		Time.time += dt * Time.timeScale;
		Each (false, "FixedUpdate");
		foreach (var r in scene.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Rigidbody> ()).Where (r => r != null))
			r.position += r.velocity * (dt * Time.timeScale);
		Each (false, "Update");
		foreach (var r in routines.Where (r => r.due <= Time.time).ToList ())
		{
			routines.Remove (r);
			if (scene.Contains (r.owner.gameObject))
				r.owner.StartCoroutine (r.routine);
		}
		Input.down.Clear ();
	}
}

public class GameObject : Object
{
	public string tag;
	public Transform transform;
	public List<Component> components = new ();
	bool active = true;

	public GameObject () { transform = Add (new Transform ()); scene.Add (this); }

	public T Add<T> (T component) where T : Component { components.Add (component); component.gameObject = this; return component; }

	public void SetActive (bool value) => active = value;
	public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	/// <summary>
	/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindGameObjectWithTag (string tag) => scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

	public void SendMessage (string name, params object[] args) => components.OfType<MonoBehaviour> ().ToList ().ForEach (s => s.Call (name, args));
}

public static class Time { public static float time, timeScale = 1; }

/// <summary>
/// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not.
/// </summary>
public static class Mathf { public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max); }

public static class Random
{
	public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
}

public static class Input
{
	public static HashSet<KeyCode> down = new ();
	public static HashSet<string> buttons = new ();
	public static Dictionary<string, float> axes = new ();
	public static Vector3 acceleration;
	public static bool GetKeyDown (KeyCode key) => down.Contains (key);
	public static bool GetButton (string name) => buttons.Contains (name);
	public static float GetAxis (string name) => axes.GetValueOrDefault (name);
}

public static class Application
{
	public static int loadedLevel;
	public static bool quit;
	public static Action load; // the host's level builder

	public static void LoadLevel (int level) { GameObject.scene.Clear (); loadedLevel = level; load (); }

	/// <summary>
	/// Only sets a flag that the host loop reads, while Unity's Quit ends the player.
	/// </summary>
	public static void Quit () => quit = true;
}

public static class PlayerPrefs
{
	static Dictionary<string, float> prefs = new ();
	public static float GetFloat (string key) => prefs.GetValueOrDefault (key);
	public static void SetFloat (string key, float value) => prefs[key] = value;
	public static int GetInt (string key) => (int)GetFloat (key);
	public static void SetInt (string key, int value) => prefs[key] = value;
}

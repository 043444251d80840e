// A plain stand-in for the Unity engine, which can't run here: the host's side, which loads scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	internal static List<GameObject> objects = new List<GameObject>();
	internal static string scene;
	internal static string next;
	internal static HashSet<string> keys = new HashSet<string>();
	internal static int click = -1;
	internal static List<string> drawn = new List<string>();
	static Dictionary<string, Action> builders = new Dictionary<string, Action>();
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
	public static List<string> buttons = new List<string>();

	public static void AddScene(string name, Action build) {
		builders[name] = build;
	}

	public static void Hold(string key) {
		keys.Add(key);
	}

	public static void Release(string key) {
		keys.Remove(key);
	}

	public static void Click(int button) {
		click = button;
	}

	public static List<GameObject> Active() {
		return objects.Where(o => o.active).ToList();
	}

	internal static List<Collider2D> Colliders() {
		return Active().SelectMany(o => o.components.OfType<Collider2D>()).ToList();
	}

	public static void Frame() {
		if (next != null) Load();
		List<MonoBehaviour> fresh = Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(started.Add).ToList();
		foreach (MonoBehaviour script in fresh) Call(script, "Awake");
		foreach (MonoBehaviour script in fresh) Call(script, "Start");
		foreach (GameObject o in Active()) Send(o, "Update");
		Collide();
		drawn = new List<string>();
		foreach (GameObject o in Active()) Send(o, "OnGUI");
		if (!drawn.SequenceEqual(buttons)) Console.WriteLine("buttons: " + string.Join(" | ", drawn.Select((label, i) => i + " " + label)));
		buttons = drawn;
		click = -1;
	}

	static void Load() {
		objects.RemoveAll(o => !o.kept);
		scene = next;
		next = null;
		builders[scene]();
		Console.WriteLine("scene " + scene);
	}

	internal static void Send(GameObject o, string name, params object[] args) {
		foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList()) Call(script, name, args);
	}

	static void Call(MonoBehaviour script, string name, params object[] args) {
		// Only public methods are found here, so a private Update or Start is never called, unlike
		// Unity, which calls them whatever their access.
		script.GetType().GetMethod(name)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	// Boxes are 1 x 1, centred on their objects; a pair is told only in the frame where it starts to overlap.
	static void Collide() {
		List<Collider2D> all = Colliders();
		HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < all.Count; i++) {
			for (int j = i + 1; j < all.Count; j++) {
				Collider2D a = all[i], b = all[j];
				Vector3 p = a.transform.position, q = b.transform.position;
				if (Mathf.Abs(p.x - q.x) >= 1 || Mathf.Abs(p.y - q.y) >= 1 || !now.Add((a, b)) || touching.Contains((a, b))) continue;
				if (!objects.Contains(a.gameObject) || !objects.Contains(b.gameObject)) continue;
				// Any two overlapping colliders are told here with no Rigidbody2D needed, unlike
				// Unity, which reports contacts only where at least one of the pair has a
				// Rigidbody2D.
				if (a.isTrigger || b.isTrigger) {
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
				else {
					Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
		}
		touching = now;
	}
}

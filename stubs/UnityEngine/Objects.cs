// A plain stand-in for the Unity engine, which can't run here: its objects and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object {
	public string name;

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
		// The copy is always active, unlike Unity, where a copy of an inactive object stays
		// inactive.
		GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
		copy.transform.position = position;
		foreach (Component c in original.components) copy.components.Add(c.Copy(copy));
		return copy;
	}

	public static void Destroy(GameObject obj) {
		// The object leaves the scene at once, unlike Unity, which destroys it at the end of the
		// frame, so later steps of this frame no longer find it.
		Engine.objects.Remove(obj);
	}

	public static void DontDestroyOnLoad(Component target) {
		target.gameObject.kept = true;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public int layer;
	public Transform transform = new Transform();
	internal List<Component> components = new List<Component>();
	internal bool active = true;
	internal bool kept;

	public GameObject(string name) {
		this.name = name;
		Engine.objects.Add(this);
	}

	public void SetActive(bool value) {
		active = value;
	}

	public T GetComponent<T>() {
		return components.OfType<T>().FirstOrDefault();
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public void SendMessage(string methodName, object value) {
		Engine.Send(this, methodName, value);
	}

	public bool CompareTag(string tag) {
		return this.tag == tag;
	}

	public static GameObject Find(string name) {
		return Engine.Active().FirstOrDefault(o => o.name == name);
	}

	public static GameObject FindWithTag(string tag) {
		return Engine.Active().FirstOrDefault(o => o.tag == tag);
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return Engine.Active().Where(o => o.tag == tag).ToArray();
	}
}

public class Transform {
	public Vector3 position;
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }

	public T GetComponent<T>() {
		return gameObject.GetComponent<T>();
	}

	internal Component Copy(GameObject owner) {
		Component c = (Component)MemberwiseClone();
		c.gameObject = owner;
		return c;
	}
}

public class MonoBehaviour : Component {
	public static void print(object message) {
		Console.Error.WriteLine(message);
	}
}

public struct Bounds {
	public Vector3 center;
}

public class Renderer : Component {
	public Bounds bounds { get { return new Bounds { center = transform.position }; } }
}

public class SpriteRenderer : Renderer {
	public Color color;
}

public class Collider2D : Component {
	public bool isTrigger;
}

public class BoxCollider2D : Collider2D {}

public class Rigidbody2D : Component {
	public float mass;
	public float gravityScale;
}

public class Collision2D {
	public GameObject gameObject;
}

public class AudioClip : Object {}

public class AudioSource : Component {
	public void PlayOneShot(AudioClip clip) {
		Console.WriteLine("sound " + clip.name);
	}
}

public class WaitForSeconds {
	public WaitForSeconds(float seconds) {}
}

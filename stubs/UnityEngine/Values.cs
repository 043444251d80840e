// A plain stand-in for the Unity engine, which can't run here: its values, input, GUI and 2D ray.
using System;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}

	public override string ToString() {
		return FormattableString.Invariant($"({x:F2}, {y:F2})");
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	static float Distance(Vector3 a, Vector3 b) {
		return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
		float distance = Distance(current, target);
		if (distance <= maxDistanceDelta) return target;
		float f = maxDistanceDelta / distance;
		return new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
	}

	public override string ToString() {
		return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}
}

public struct Quaternion {
	public static Quaternion identity;
}

public struct Color {
	public float r, g, b, a;
	public static Color white { get { return new Color(1, 1, 1, 1); } }

	public Color(float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public override string ToString() {
		return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
	}
}

public struct Rect {
	/// <summary>
	/// The position and size are dropped, so buttons here have no place on screen and are told
	/// apart only by the order they are drawn in.
	/// </summary>
	public Rect(float x, float y, float width, float height) {}
}

public struct LayerMask {}

public static class Mathf {
	public static float Abs(float f) {
		return Math.Abs(f);
	}
}

public static class Time {
	/// <summary>
	/// Every frame lasts a fixed 0.02 seconds here, unlike Unity, where deltaTime is the time the
	/// last frame took.
	/// </summary>
	public static float deltaTime = 0.02f;
}

public static class Screen {
	public static int width = 800;
	public static int height = 600;
}

public static class Input {
	/// <summary>
	/// Any name is accepted, and a key never held gives false, unlike Unity, which throws for a key
	/// name it doesn't know.
	/// </summary>
	public static bool GetKey(string name) {
		return Engine.keys.Contains(name);
	}
}

public class GUIStyle {
	public string name;
}

public class GUISkin {
	public GUIStyle button;
}

// Button N returns true in the frame where button N is clicked, counting the buttons in the order they are drawn.
public static class GUI {
	public static GUISkin skin = new GUISkin();

	public static void BeginGroup(Rect position) {}

	public static void EndGroup() {}

	public static bool Button(Rect position, string text) {
		Engine.drawn.Add(text == "" ? skin.button.name : text.Replace("\n", " "));
		return Engine.click == Engine.drawn.Count - 1;
	}
}

public static class GUILayout {
	public static void BeginArea(Rect screenRect) {}

	public static void EndArea() {}
}

public struct RaycastHit2D {
	public Collider2D collider;
	public Vector2 point;
}

public static class Physics2D {
	// The nearest 1 x 1 box on the mask's layers and within the depths that the segment from origin meets.
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth) {
		RaycastHit2D hit = new RaycastHit2D();
		float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
		float dx = direction.x / length, dy = direction.y / length, nearest = float.PositiveInfinity;
		foreach (Collider2D box in Engine.Colliders()) {
			Vector3 c = box.transform.position;
			float near = 0, far = distance;
			if ((layerMask & 1 << box.gameObject.layer) == 0 || c.z < minDepth || c.z > maxDepth) continue;
			if (!Slab(origin.x, dx, c.x, ref near, ref far) || !Slab(origin.y, dy, c.y, ref near, ref far) || near >= nearest) continue;
			nearest = near;
			hit.collider = box;
			hit.point = new Vector2(origin.x + dx * near, origin.y + dy * near);
		}
		return hit;
	}

	// Narrows [near, far] to where the ray's coordinate lies within 0.5 of the box's centre.
	static bool Slab(float origin, float direction, float centre, ref float near, ref float far) {
		if (direction == 0) return Mathf.Abs(origin - centre) <= 0.5f;
		float t1 = (centre - 0.5f - origin) / direction, t2 = (centre + 0.5f - origin) / direction;
		near = Math.Max(near, Math.Min(t1, t2));
		far = Math.Min(far, Math.Max(t1, t2));
		return near <= far;
	}
}

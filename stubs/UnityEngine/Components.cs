// Stand-in for the Unity engine: camera, physics bodies and colliders, rendering, animation and
// audio components. Collisions are not simulated: the host delivers them (Host.Collide).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	/// <summary>An orthographic camera; the main one is the camera tagged MainCamera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main =>
			Host.SceneObjects().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / HalfWidth * Screen.width / 2 + Screen.width / 2f,
				(p.y - c.y) / orthographicSize * Screen.height / 2 + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (s.x - Screen.width / 2f) / (Screen.width / 2f) * HalfWidth,
				c.y + (s.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize, c.z + s.z);
		}

		public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.forward);
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider of an active object whose box the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float best = float.MaxValue;
			foreach (GameObject g in Host.SceneObjects())
				foreach (BoxCollider box in g.components.OfType<BoxCollider>())
					if (box.enabled && box.Intersect(ray, out float t) && t < best)
					{
						best = t;
						hit = new RaycastHit { collider = box };
					}
			return hit.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;

		internal bool Intersect(Ray ray, out float hitAt)
		{
			Vector3 s = transform.localScale;
			Vector3 mid = transform.position + Vector3.Scale(center, s);
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { mid.x - half.x, mid.y - half.y, mid.z - half.z }, hi = { mid.x + half.x, mid.y + half.y, mid.z + half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { hitAt = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			hitAt = near;
			return near <= far;
		}
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		internal bool Holds(Vector2 p)
		{
			Vector3 c = transform.position + (Vector3)offset;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public static class Physics2D
	{
		/// <summary>Fills results with the enabled 2D colliders whose box holds the point; returns how many.</summary>
		public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results)
		{
			int n = 0;
			foreach (Collider2D c in Host.SceneObjects().SelectMany(g => g.components.OfType<Collider2D>()))
				if (n < results.Length && c.enabled && c.Holds(point)) results[n++] = c;
			return n;
		}
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	/// <summary>AddForce changes the velocity as one physics step of the force would; bodies are not moved.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material own;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		public int sortingOrder;
		/// <summary>The renderer's own material, made on first use.</summary>
		public Material material { get => own ??= new Material(); set => own = value; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component { }

	/// <summary>Keeps the parameters that scripts set; no animation is played.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
	}

	public class AudioClip : Object { }

	/// <summary>There is no sound device here: a clip played is not heard.</summary>
	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}
}

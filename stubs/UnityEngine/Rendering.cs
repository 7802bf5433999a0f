//  Stand-in for Unity's rendering, audio and physics components (UnityEngine): Renderer,
//  Material, AudioSource, Camera, RenderSettings, Collider and Physics. Nothing is drawn or
//  heard: they hold the state the game's scripts set. A collider is the box of its
//  transform's localScale about its position.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		public Color color = Color.white;
		public Vector2 mainTextureOffset;

		public void SetTexture(string name, Texture2D texture)
		{
			textures[name] = texture;
		}

		public Texture2D GetTexture(string name)
		{
			Texture2D texture;
			textures.TryGetValue(name, out texture);
			return texture;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		float source_volume = 1;
		float source_pitch = 1;

		public bool isPlaying { get; private set; }
		public float volume { get { return source_volume; } set { source_volume = Math.Clamp(value, 0, 1); } }
		public float pitch { get { return source_pitch; } set { source_pitch = Math.Clamp(value, -3, 3); } }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;

		//  the enabled camera tagged MainCamera
		public static Camera main
		{
			get
			{
				foreach (Camera camera in GameObject.All<Camera>()) if (camera.enabled && camera.tag == "MainCamera") return camera;
				return null;
			}
		}

		//  a ray from the camera along its forward
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * Vector3.forward);
		}
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static Color ambientLight;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collider : Component
	{
		public bool isTrigger;

		Vector3 low { get { return transform.position - transform.localScale * 0.5f; } }
		Vector3 high { get { return transform.position + transform.localScale * 0.5f; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = low, b = high, c = other.low, d = other.high;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		//  how far along the ray it enters the box; infinity when it does not, or holds the origin
		internal float Enter(Ray ray)
		{
			float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
			Vector3 a = low, b = high;
			if (!Slab(ray.origin.x, ray.direction.x, a.x, b.x, ref enter, ref leave)) return float.PositiveInfinity;
			if (!Slab(ray.origin.y, ray.direction.y, a.y, b.y, ref enter, ref leave)) return float.PositiveInfinity;
			if (!Slab(ray.origin.z, ray.direction.z, a.z, b.z, ref enter, ref leave)) return float.PositiveInfinity;
			return enter > 0 && enter <= leave ? enter : float.PositiveInfinity;
		}

		static bool Slab(float origin, float direction, float low, float high, ref float enter, ref float leave)
		{
			if (direction == 0) return origin > low && origin < high;
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			leave = Math.Min(leave, Math.Max(t1, t2));
			return true;
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		//  the nearest collider that the ray enters in front of its origin
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (Collider collider in GameObject.All<Collider>())
			{
				float distance = collider.Enter(ray);
				if (distance < nearest)
				{
					nearest = distance;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform;
		}

		//  a trigger gets OnTriggerEnter the first frame another collider overlaps it, OnTriggerStay the frames after
		internal static void UpdateTriggers()
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = GameObject.All<Collider>();
			foreach (Collider trigger in colliders) if (trigger.isTrigger) foreach (Collider other in colliders)
			{
				if ((object)other.gameObject == trigger.gameObject || !trigger.Overlaps(other)) continue;
				now.Add((trigger, other));
				trigger.gameObject.Send(touching.Contains((trigger, other)) ? "OnTriggerStay" : "OnTriggerEnter", other);
			}
			touching = now;
		}
	}
}

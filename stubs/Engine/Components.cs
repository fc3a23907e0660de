// Stand-in for Unity's built-in components: Renderer, Rigidbody, colliders and plain physics,
// Camera, Animation, AudioSource. Animation and audio have no data: any clip name exists and
// lasts 1 s.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared;
		Material m_own;
		public bool enabled = true;

		public Material sharedMaterial
		{
			get { return m_shared; }
			set { m_shared = value; m_own = null; }
		}

		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (m_own == null && m_shared != null) { m_own = new Material(m_shared); m_shared = m_own; }
				return m_own;
			}
			set { sharedMaterial = value; }
		}

		internal override void OnCloned() { m_own = null; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal virtual Vector3 worldCenter { get { return transform.position; } }
		internal virtual Vector3 halfSize { get { return Vector3.Scale(transform.localScale, Vector3.one) * 0.5f; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 d = worldCenter - other.worldCenter, a = halfSize, b = other.halfSize;
			return System.Math.Abs(d.x) <= a.x + b.x && System.Math.Abs(d.y) <= a.y + b.y && System.Math.Abs(d.z) <= a.z + b.z;
		}

		/// <summary>Distance along the ray to this box, or -1 when the ray misses it.</summary>
		internal float RayDistance(Ray ray)
		{
			Vector3 min = worldCenter - halfSize, max = worldCenter + halfSize;
			float tmin = 0, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = System.Math.Max(tmin, t1);
				tmax = System.Math.Min(tmax, t2);
				if (tmin > tmax) return -1;
			}
			return tmin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;

		internal override Vector3 worldCenter { get { return transform.position + transform.rotation * Vector3.Scale(transform.localScale, center); } }
		internal override Vector3 halfSize { get { return Vector3.Scale(transform.localScale, size) * 0.5f; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (var c in Engine.ActiveComponents<Collider>())
			{
				if (!c.enabled) continue;
				float d = c.RayDistance(ray);
				if (d >= 0 && d <= distance && d < best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		static readonly HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { s_touching.Clear(); }

		/// <summary>Moves every active rigidbody by its velocity, then sends OnCollisionEnter for new overlaps.</summary>
		internal static void Step(float dt)
		{
			foreach (var body in Engine.ActiveComponents<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * dt;

			var colliders = Engine.ActiveComponents<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject) continue;
					if (a.rigidbody == null && b.rigidbody == null) continue;
					if (!a.Overlaps(b)) continue;
					now.Add((a, b));
					if (s_touching.Contains((a, b))) continue;
					Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
					Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
				}
			s_touching.Clear();
			s_touching.UnionWith(now);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.ActiveComponents<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		public static Camera mainCamera { get { return main; } }

		float aspect { get { return (float)Screen.width / Screen.height; } }
		float tanHalf { get { return (float)System.Math.Tan(fieldOfView * System.Math.PI / 360); } }

		/// <summary>Screen position (bottom-left origin, z = distance in front) to world.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3(
				(position.x / Screen.width * 2 - 1) * tanHalf * aspect * position.z,
				(position.y / Screen.height * 2 - 1) * tanHalf * position.z,
				position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (System.Math.Abs(local.z) < 1e-6f) return new Vector3(0, 0, 0);
			return new Vector3(
				(local.x / (local.z * tanHalf * aspect) + 1) / 2 * Screen.width,
				(local.y / (local.z * tanHalf) + 1) / 2 * Screen.height,
				local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, 1));
			return new Ray(transform.position, far - transform.position);
		}
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float time;
		public float length = 1;
		public WrapMode wrapMode = WrapMode.Default;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode = WrapMode.Default;

		internal override void OnCloned()
		{
			var old = m_states;
			m_states = new Dictionary<string, AnimationState>();
			foreach (var pair in old)
				m_states[pair.Key] = new AnimationState { name = pair.Key, speed = pair.Value.speed, wrapMode = pair.Value.wrapMode };
		}

		public AnimationState this[string name]
		{
			get
			{
				if (!m_states.TryGetValue(name, out var state)) m_states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool Play(string animation)
		{
			foreach (var s in m_states.Values) s.playing = false;
			var state = this[animation];
			state.playing = true;
			state.time = 0;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop()
		{
			foreach (var s in m_states.Values) s.playing = false;
		}

		public bool IsPlaying(string name) { return m_states.TryGetValue(name, out var s) && s.playing; }

		public bool isPlaying { get { return m_states.Values.Any(s => s.playing); } }

		/// <summary>Advances the playing clips; a clip under Default or Once stops at its end.</summary>
		internal void Advance(float dt)
		{
			foreach (var s in m_states.Values)
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length && (mode == WrapMode.Default || mode == WrapMode.Once)) { s.playing = false; s.time = 0; }
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float volume = 1;
		public int priority = 128;
		bool m_playing;
		AudioClip m_clip;

		/// <summary>Setting another clip stops the source, as in Unity.</summary>
		public AudioClip clip
		{
			get { return m_clip; }
			set { if (value != m_clip) Stop(); m_clip = value; }
		}

		/// <summary>Clips have no data: a clip lasts 0 s unless the source loops.</summary>
		public bool isPlaying { get { return m_playing && loop; } }

		public void Play()
		{
			m_playing = true;
			if (clip != null) Engine.Print("Sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			if (isPlaying && clip != null) Engine.Print("Sound: " + clip.name + " stopped");
			m_playing = false;
		}

		public void Pause() { m_playing = false; }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) Engine.Print("Sound: " + clip.name);
		}

	}
}

// Stand-in for the engine's built-in components: renderers, camera, animator, audio, particles and
// 2D physics bodies and colliders. They keep the values the scripts set; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { public int width = 1, height = 1; }
	public class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { width = w; height = h; } }
	/// <summary>A placeholder sprite: the art is missing, so a sprite is its name only.</summary>
	public class Sprite : Object
	{
		public Sprite() { }
		public Sprite(string name) { this.name = name; }
		/// <summary>
		/// The texture is always null in this stub, unlike Unity, where a sprite returns the
		/// texture it is cut from.
		/// </summary>
		public Texture2D texture => null;
		public Rect rect => new Rect(0, 0, 1, 1);
	}
	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material m) { color = m.color; name = m.name; }
	}
	public class Font : Object { }
	public class Mesh : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		// The shared material is the one the host set; the first read of material makes this renderer's own copy.
		public Material sharedMaterial { get => mat ??= new Material(); set => mat = value; }
		bool ownMaterial;
		public Material material
		{
			get { if (!ownMaterial) { mat = mat == null ? new Material() : new Material(mat); ownMaterial = true; } return mat; }
			set { mat = value; ownMaterial = true; }
		}
		public int sortingOrder;
		public string sortingLayerName = "Default";
		/// <summary>
		/// These bounds are centred on the transform and sized by its lossy scale alone, unlike
		/// Unity, which measures the rendered mesh or sprite.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
		/// <summary>
		/// Visible here means only enabled and active in the hierarchy, unlike Unity, where it
		/// means some camera renders the object.
		/// </summary>
		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}
	public class TrailRenderer : Renderer { public float time = 5, startWidth = 1, endWidth; }
	public class LineRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		bool playing = true;
		public bool isPlaying => playing;
		public bool isStopped => !playing;
		public bool playOnAwake = true;
		public bool loop = true;
		public void Play() { playing = true; }
		public void Play(bool withChildren) { Play(); if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Play(); }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { Stop(); if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) if (p != this) p.Stop(); }
		public void Pause() { playing = false; }
		/// <summary>
		/// Clear and Emit do nothing in this stub, whereas Unity removes or spawns particles.
		/// </summary>
		public void Clear() { }
		public void Emit(int count) { }
		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);
		public float startSize = 1, startLifetime = 1, startSpeed = 1, emissionRate = 10;
		public Color startColor = Color.white;
		public bool enableEmission = true;
		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem p) { ps = p; }
			public MinMaxGradient startColor { get => ps.startColor; set => ps.startColor = value.color; }
			public MinMaxCurve startSize { get => ps.startSize; set => ps.startSize = value.constant; }
			public MinMaxCurve startLifetime { get => ps.startLifetime; set => ps.startLifetime = value.constant; }
			public bool loop { get => ps.loop; set => ps.loop = value; }
		}
		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem p) { ps = p; }
			public bool enabled { get => ps.enableEmission; set => ps.enableEmission = value; }
			public MinMaxCurve rateOverTime { get => ps.emissionRate; set => ps.emissionRate = value.constant; }
		}
		public struct MinMaxCurve { public float constant; public MinMaxCurve(float c) { constant = c; } public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c); }
		public struct MinMaxGradient { public Color color; public MinMaxGradient(Color c) { color = c; } public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public bool orthographic;
		public Color backgroundColor = Color.black;
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		/// <summary>
		/// The screen point is ignored, so the ray always starts at the camera and points along
		/// world forward, unlike Unity, which casts through that point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, Vector3.forward);
		/// <summary>
		/// These three return their point unchanged, unlike Unity, which projects between world,
		/// screen and viewport space.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) => p;
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
		public Vector3 WorldToViewportPoint(Vector3 p) => p;
	}

	public class Light : Behaviour { public Color color = Color.white; public float intensity = 1; }

	public class GUIStyle { public int fontSize; public GUIStyle() { } }
	public static class GUI
	{
		// Draws nothing: there is no screen.
		public static void Label(Rect r, string text) { }
		public static void Label(Rect r, string text, GUIStyle style) { }
	}

	// ---------- Animator ----------
	public class AnimationClip : Object { public float length = 1; }
	public struct AnimatorClipInfo { public AnimationClip clip; public float weight; }
	public struct AnimatorStateInfo { public float normalizedTime, length; internal string stateName; public bool IsName(string n) => stateName == n; }

	/// <summary>Keeps its parameters, speed and the state last played; no animation is played.</summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public Dictionary<string, int> ints = new Dictionary<string, int>();
		public HashSet<string> triggers = new HashSet<string>();
		public float speed = 1;
		/// <summary>The state last played, and the clip the host set.</summary>
		public string state;
		public AnimationClip clip;
		public bool isInitialized => gameObject.activeInHierarchy && enabled;
		public void SetBool(string n, bool v) => bools[n] = v;
		public bool GetBool(string n) => bools.TryGetValue(n, out bool v) && v;
		public void SetFloat(string n, float v) => floats[n] = v;
		public float GetFloat(string n) => floats.TryGetValue(n, out float v) ? v : 0;
		public void SetInteger(string n, int v) => ints[n] = v;
		public int GetInteger(string n) => ints.TryGetValue(n, out int v) ? v : 0;
		public void SetTrigger(string n) => triggers.Add(n);
		public void ResetTrigger(string n) => triggers.Remove(n);
		public void Play(string s) { state = s; }
		public void Play(string s, int layer) { state = s; }
		public void Play(string s, int layer, float t) { state = s; }
		public void Rebind() { }
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer) => new[] { new AnimatorClipInfo { clip = clip, weight = 1 } };
		/// <summary>
		/// normalizedTime always stays 0 here, while in Unity it grows as the state plays.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { stateName = state, length = clip?.length ?? 1 };
	}

	// ---------- Audio ----------
	public class AudioClip : Object
	{
		public float length = 1;
		public int frequency = 44100;
		public int samples => (int)(length * frequency);
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Plays by game time: isPlaying holds while the clip's length has not run out.</summary>
	public class AudioSource : Behaviour
	{
		AudioClip assignedClip;
		/// <summary>Another clip stops the one playing, so the caller plays it anew.</summary>
		public AudioClip clip { get => assignedClip; set { if (value != assignedClip) Stop(); assignedClip = value; } }
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		public float spatialBlend, maxDistance = 500, minDistance = 1;
		float startTime = float.NaN;
		/// <summary>Every clip this source played, newest last, for the host and tests to read.</summary>
		public List<string> played = new List<string>();
		public bool isPlaying => !float.IsNaN(startTime) && clip != null && enabled && gameObject.activeInHierarchy
			&& (loop || Time.time - startTime < clip.length / Math.Max(Math.Abs(pitch), 0.01f));
		public float time
		{
			get => float.IsNaN(startTime) || clip == null ? 0 : ((Time.time - startTime) * Math.Abs(pitch)) % Math.Max(clip.length, 1e-4f);
			set => startTime = Time.time - value / Math.Max(Math.Abs(pitch), 0.01f);
		}
		public int timeSamples { get => clip == null ? 0 : (int)(time * clip.frequency); set { if (clip != null) time = (float)value / clip.frequency; } }
		public void Play() { if (clip != null) { startTime = Time.time; played.Add(clip.name); } }
		public void Play(ulong delay) => Play();
		public void Stop() { startTime = float.NaN; }
		public void Pause() { startTime = float.NaN; }
		public void PlayOneShot(AudioClip c) { if (c != null) played.Add(c.name); }
		public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
	}
	public class AudioListener : Behaviour { public static float volume = 1; }

	// ---------- 3D rays: there are no 3D colliders, so nothing is ever hit ----------
	public struct Ray { public Vector3 origin, direction; public Ray(Vector3 o, Vector3 d) { origin = o; direction = d; } }
	public struct RaycastHit { public Transform transform; public Collider collider; public Vector3 point; }
	public class Collider : Component { public bool enabled = true; }
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default; return false; }
	}

	// ---------- 2D physics ----------
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f, gravityScale = 1;
		public bool isKinematic, freezeRotation, simulated = true;
		public RigidbodyConstraints2D constraints;
		internal bool sleeping;
		internal Vector2 force;
		internal float torque;
		public Vector2 position { get => transform.position; set => transform.position = value; }
		public float rotation { get { float z = transform.eulerAngles.z; return z > 180 ? z - 360 : z; } set => transform.rotation = Quaternion.Euler(0, 0, value); }
		public void AddForce(Vector2 f) => AddForce(f, ForceMode2D.Force);
		public void AddForce(Vector2 f, ForceMode2D mode)
		{
			sleeping = false;
			if (mode == ForceMode2D.Impulse) velocity += f / mass; else force += f;
		}
		public void AddRelativeForce(Vector2 f) => AddRelativeForce(f, ForceMode2D.Force);
		public void AddRelativeForce(Vector2 f, ForceMode2D mode) => AddForce((Vector2)(transform.rotation * (Vector3)f), mode);
		public void AddTorque(float t) => AddTorque(t, ForceMode2D.Force);
		public void AddTorque(float t, ForceMode2D mode)
		{
			sleeping = false;
			// An impulse torque here is divided by mass and turned into degrees, where Unity
			// divides by the body's inertia.
			if (mode == ForceMode2D.Impulse) angularVelocity += t / mass * Mathf.Rad2Deg; else torque += t;
		}
		public void AddForceAtPosition(Vector2 f, Vector2 p) => AddForceAtPosition(f, p, ForceMode2D.Force);
		public void AddForceAtPosition(Vector2 f, Vector2 p, ForceMode2D mode)
		{
			AddForce(f, mode);
			Vector2 r = p - (Vector2)transform.position;
			AddTorque(r.x * f.y - r.y * f.x, mode);
		}
		public void MovePosition(Vector2 p) { transform.position = p; }
		public void MoveRotation(float a) { rotation = a; }
		public void Sleep() { sleeping = true; velocity = Vector2.zero; angularVelocity = 0; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() => sleeping;
		public bool IsAwake() => !sleeping;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
		public Bounds bounds => Physics2D.BoundsOf(this);
		/// <summary>The half size in local units before scaling.</summary>
		internal virtual Vector2 LocalExtents => new Vector2(0.5f, 0.5f);
	}
	public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; internal override Vector2 LocalExtents => size * 0.5f; }
	public class CircleCollider2D : Collider2D { public float radius = 0.5f; internal override Vector2 LocalExtents => new Vector2(radius, radius); }
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];
		public Vector2 size = Vector2.one;
		internal override Vector2 LocalExtents
		{
			get
			{
				if (points == null || points.Length == 0) return size * 0.5f;
				return new Vector2(points.Max(p => Math.Abs(p.x)), points.Max(p => Math.Abs(p.y)));
			}
		}
	}
	public class EdgeCollider2D : Collider2D { }

	public struct ContactPoint2D { public Vector2 point, normal; public Collider2D collider, otherCollider; }
	public class Collision2D
	{
		public Collider2D collider, otherCollider;
		public Rigidbody2D rigidbody;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts = new ContactPoint2D[0];
		public GameObject gameObject => collider?.gameObject;
		public Transform transform => collider?.transform;
	}

	public struct JointMotor2D { public float motorSpeed, maxMotorTorque; }
	public class Joint2D : Behaviour { public Rigidbody2D connectedBody; }
	public class HingeJoint2D : Joint2D { public bool useMotor, useLimits; public JointMotor2D motor; }
	public class SpringJoint2D : Joint2D { }

	/// <summary>The plain 2D physics: bodies integrate, colliders meet as axis-aligned boxes.</summary>
	public static partial class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static Bounds BoundsOf(Collider2D c)
		{
			Vector3 s = c.transform.lossyScale;
			Vector2 e = c.LocalExtents;
			Vector3 center = c.transform.TransformPoint(c.offset);
			// The size is only the local extents times lossy scale, so a rotated collider keeps an
			// unrotated box, unlike Unity, whose bounds enclose the turned shape.
			return new Bounds(center, new Vector3(Math.Abs(e.x * s.x) * 2, Math.Abs(e.y * s.y) * 2, 0));
		}
	}
}

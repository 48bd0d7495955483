// Stand-in for the Unity engine (not the engine itself): the transform hierarchy, bodies, colliders,
// renderers, cameras, sound sources and the named assets the game's scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		Vector3 LossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.LossyScale, localScale);
		internal float MaxScale { get { var s = LossyScale; return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.LossyScale, localPosition);
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				var s = parentTransform.LossyScale;
				var v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set
			{
				var q = value.Normalized();
				localRotation = parentTransform == null ? q : Quaternion.Inverse(parentTransform.rotation) * q;
			}
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		/// <summary>Setting the parent keeps the world place.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				if (value == parentTransform) return;
				Vector3 p = position, s = LossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				var ps = value == null ? new Vector3(1, 1, 1) : value.LossyScale;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		internal void CopyLocal(Transform t) { localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; }
		internal void SetParentLocal(Transform p) { parentTransform = p; p.children.Add(this); }

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
	}

	/// <summary>Mass 1, no gravity; forces become velocity at the next physics step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public float angularDrag = 0.05f;
		internal Vector3 force;

		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		public void AddForce(Vector3 force) => this.force = this.force + force;
		public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);
	}

	/// <summary>A sphere around the object's position; the game uses triggers only.</summary>
	public class Collider : Component
	{
		/// <summary>
		/// Every Collider here is a sphere with this radius; in Unity the base Collider has no
		/// radius, and only SphereCollider has one.
		/// </summary>
		public float radius = 0.5f;
		internal float WorldRadius => radius * transform.MaxScale;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
		public Texture mainTexture;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>Looks along its transform's forward; screen right and up are the transform's right and up.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		Vector2 HalfExtents(float depth)
		{
			float h = orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * Screen.width / Screen.height, h);
		}

		/// <summary>p.z is the depth along the camera's forward.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var half = HalfExtents(p.z);
			var local = new Vector3((p.x / Screen.width * 2 - 1) * half.x, (p.y / Screen.height * 2 - 1) * half.y, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			var half = HalfExtents(local.z);
			return new Vector3((local.x / half.x + 1) * Screen.width / 2, (local.y / half.y + 1) * Screen.height / 2, local.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only records the clip name in EngineHost.sounds. isPlaying then stays true until
		/// Stop, whereas Unity's turns false once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; Started(clip); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Started(clip);
		void Started(AudioClip clip) => EngineHost.sounds.Add($"{gameObject.name}: {clip?.name ?? "(no clip)"}");
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class Texture : Object
	{
	}

	public enum TextureFormat { RGB24, ARGB32 }

	public class Texture2D : Texture
	{
		public int width { get; }
		public int height { get; }
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>
		/// The format and mipmap arguments are ignored here; Unity uses them for the pixel storage
		/// and the mip chain.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public void SetPixels(Color[] colors, int miplevel)
		{
			if (colors.Length != pixels.Length)
				throw new UnityException("SetPixels called with invalid number of pixels in the array");
			colors.CopyTo(pixels, 0);
		}

		int Index(int x, int y) => ((y % height + height) % height) * width + (x % width + width) % width;
		public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;
		public Color GetPixel(int x, int y) => pixels[Index(x, y)];
		/// <summary>
		/// Does nothing in this stub; in Unity, Apply uploads changed pixels to the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public class AudioClip : Object
	{
	}

	public class Font : Object
	{
	}

	public class TextAsset : Object
	{
		public string text = "";
	}

	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}
}

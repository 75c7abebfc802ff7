// Stand-in for the Unity engine's built-in components and assets: Rigidbody, Collider (an
// axis-aligned box), Camera (a plain top-down mapping between screen and world), Renderer,
// SpriteRenderer, Material, textures and sprites, AudioSource, ParticleSystem, and WebCamTexture
// for the device camera, which only plays or stops.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;

		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; !(t is null); t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody body) return body;
				return null;
			}
		}
	}

	// Looks straight down the y axis: screen x follows world x and screen y follows world z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 10f;

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; }
		}

		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - c.x) * PixelsPerUnit, Screen.height / 2f + (position.z - c.z) * PixelsPerUnit, c.y - position.y);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, 0f, c.z + (position.y - Screen.height / 2f) / PixelsPerUnit);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Color GetColor(string name) { return color; }
		public void SetColor(string name, Color value) { color = value; }
		public void SetTextureOffset(string name, Vector2 value) { mainTextureOffset = value; }
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public struct WebCamDevice { }

	public class WebCamTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play(bool withChildren = true) { isPlaying = true; }
		public void Stop(bool withChildren = true) { isPlaying = false; }
	}
}

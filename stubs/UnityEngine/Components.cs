// Stand-in for the game engine (namespace UnityEngine): the built-in components the scripts use.
// Nothing is drawn or played; each keeps its values, bodies fall and are stopped by solid boxes
// (EngineHost.Physics), and boxes report their contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;

		internal Rect Bounds()
		{
			Vector3 p = transform.position;
			return new Rect(p.x + offset.x - size.x / 2, p.y + offset.y - size.y / 2, size.x, size.y);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;

		/// <summary>A force over one frame on a body of mass 1.</summary>
		public void AddForce(Vector2 force) { velocity += new Vector2(force.x * Time.deltaTime, force.y * Time.deltaTime); }
	}

	public class Collision2D
	{
		public Collision2D(Collider2D other) { collider = other; }

		public Collider2D collider { get; private set; }

		public GameObject gameObject { get { return collider.gameObject; } }

		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		/// <summary>The first enabled box on a layer in the mask that the segment meets.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			// Boxes are tried in list order and the first one the segment meets is returned,
			// unlike Unity, which returns the hit nearest the start point.
			foreach (BoxCollider2D box in EngineHost.Boxes())
				if ((layerMask & (1 << box.gameObject.layer)) != 0 && Meets(box.Bounds(), start, end))
					return new RaycastHit2D { collider = box };
			return new RaycastHit2D();
		}

		static bool Meets(Rect r, Vector2 a, Vector2 b)
		{
			float t0 = 0, t1 = 1;
			float[] p = { a.x - b.x, b.x - a.x, a.y - b.y, b.y - a.y };
			float[] q = { a.x - r.xMin, r.xMax - a.x, a.y - r.yMin, r.yMax - a.y };
			for (int i = 0; i < 4; i++)
			{
				if (p[i] == 0) { if (q[i] < 0) return false; continue; }
				float t = q[i] / p[i];
				if (p[i] < 0) t0 = Mathf.Max(t0, t); else t1 = Mathf.Min(t1, t);
				if (t0 > t1) return false;
			}
			return true;
		}
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName)
		{
			// An unknown name is added and gets a new index here, unlike Unity, which returns -1
			// for a layer that is not defined.
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Returns a new shader for any name in this stub, unlike Unity, which returns null when no
		/// shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader = Shader.Find("Sprites/Default");
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;

		public void BakeMesh(Mesh mesh) { mesh.vertices = (Vector3[])sharedMesh.vertices.Clone(); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		/// <summary>A copy starts from its own, empty state.</summary>
		internal void ClearState() { bools = new Dictionary<string, bool>(); }

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public int width { get; private set; }

		public int height { get; private set; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	/// <summary>A plain orthographic camera: world units map to pixels around its position.</summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return EngineHost.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }

		float PixelsPerUnit { get { return pixelRect.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3(pixelRect.center.x + p.x * PixelsPerUnit, pixelRect.center.y + p.y * PixelsPerUnit, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - pixelRect.center.x) / PixelsPerUnit, c.y + (position.y - pixelRect.center.y) / PixelsPerUnit, c.z + position.z);
		}
	}
}

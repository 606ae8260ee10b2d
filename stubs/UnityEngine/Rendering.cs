// Plain stand-in of the Unity engine for this project: an orthographic Camera, renderers with
// bounds, sprites, textures, meshes and Gizmos (drawing nothing).
namespace UnityEngine {

	public class Camera : Behaviour {
		public static Camera main { get; set; }
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// The input z and the orthographic flag are both ignored here, and the result keeps the
		/// camera's own z. Unity reads z as the distance in front of the camera, so (x, y, 10)
		/// would land 10 units ahead of it.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 s) {
			Vector3 p = transform.position;
			return new Vector3(p.x + (s.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				p.y + (s.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
				((w.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		public bool receiveShadows = true;
		public bool useLightProbes;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds {
			get {
				if (sprite == null) return new Bounds(transform.position, Vector3.zero);
				Vector3 s = transform.lossyScale, a = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(sprite.bounds.center, s), Vector3.Scale(sprite.bounds.size, a));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer {
		public bool autodestruct;
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public void Clear(bool keepVertexLayout) {
			vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0];
		}
		public void Optimize() { }
		public void MarkDynamic() { }
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Bounds bounds;
		public Rect rect;
		public Texture2D texture;

		// Host side: a sprite of the given world size, centred on its pivot, at 100 pixels per unit.
		public Sprite(float width, float height) {
			bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
			rect = new Rect(0, 0, width * 100f, height * 100f);
			texture = new Texture2D((int)System.Math.Round(width * 100f), (int)System.Math.Round(height * 100f));
		}
	}

	public static class Gizmos {
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}

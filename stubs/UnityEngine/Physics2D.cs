// Plain stand-in of the Unity engine for this project: 2D colliders as axis-aligned boxes and the
// area query the scripts use. Trigger messages are sent by Engine.Frame.
namespace UnityEngine {

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		// World box of the collider (rotation ignored); a plain Collider2D is a point.
		internal virtual Rect WorldBox() {
			Vector3 p = transform.position, s = transform.lossyScale;
			return new Rect(p.x + offset.x * s.x, p.y + offset.y * s.y, 0, 0);
		}
		public bool OverlapPoint(Vector2 point) {
			if (destroyed || !enabled || !gameObject.activeInHierarchy) return false;
			Rect r = WorldBox();
			return point.x >= r.xMin && point.x <= r.xMax && point.y >= r.yMin && point.y <= r.yMax;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		// Like the editor, a box added next to a sprite takes the sprite's size.
		internal override void OnAdded() {
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) {
				size = sr.sprite.bounds.size;
				offset = sr.sprite.bounds.center;
			}
		}
		internal override Rect WorldBox() {
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = System.Math.Abs(size.x * s.x), h = System.Math.Abs(size.y * s.y);
			return new Rect(p.x + offset.x * s.x - w / 2, p.y + offset.y * s.y - h / 2, w, h);
		}
	}

	public static class Physics2D {
		public static int OverlapAreaNonAlloc(Vector2 pointA, Vector2 pointB, Collider2D[] results, int layerMask = ~(1 << 2),
			float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) {
			float x0 = Mathf.Min(pointA.x, pointB.x), x1 = Mathf.Max(pointA.x, pointB.x);
			float y0 = Mathf.Min(pointA.y, pointB.y), y1 = Mathf.Max(pointA.y, pointB.y);
			int n = 0;
			foreach (GameObject go in Engine.objects) {
				if (n >= results.Length) break;
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				float z = go.transform.position.z;
				if (z < minDepth || z > maxDepth) continue;
				foreach (Component c in go.components) {
					Collider2D col = c as Collider2D;
					if (col == null || !col.enabled || n >= results.Length) continue;
					Rect r = col.WorldBox();
					if (r.xMin <= x1 && r.xMax >= x0 && r.yMin <= y1 && r.yMax >= y0) results[n++] = col;
				}
			}
			return n;
		}
	}
}

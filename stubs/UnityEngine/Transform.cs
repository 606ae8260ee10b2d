// Plain stand-in of the Unity engine for this project: Transform, a parent/child hierarchy with
// local position and scale; world values go through the parents (rotation only stored).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		internal override void OnCloned() { children = new List<Transform>(); parentT = null; }

		public Vector3 position {
			get { return ReferenceEquals(parentT, null) ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = ReferenceEquals(parentT, null) ? value : parentT.InverseTransformPoint(value); }
		}
		public Vector3 lossyScale {
			get { return ReferenceEquals(parentT, null) ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}
		public Vector3 eulerAngles {
			// Parent and local Euler angles are added component by component here, unlike Unity,
			// which composes the two rotations as quaternions.
			get { return ReferenceEquals(parentT, null) ? localEulerAngles : parentT.eulerAngles + localEulerAngles; }
			set { localEulerAngles = ReferenceEquals(parentT, null) ? value : value - parentT.eulerAngles; }
		}
		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}
		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }

		/// <summary>
		/// Rotation is left out here, unlike Unity, where TransformPoint also rotates the point by
		/// the transform's rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 s = lossyScale, d = p - position;
			return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays) {
			if (ReferenceEquals(p, null) && ReferenceEquals(parentT, null) || ReferenceEquals(p, parentT)) return;
			Vector3 pos = position, scale = lossyScale, euler = eulerAngles;
			if (!ReferenceEquals(parentT, null)) parentT.children.Remove(this);
			parentT = p;
			if (!ReferenceEquals(p, null)) {
				p.children.Add(this);
				Engine.SetAsset(gameObject, p.gameObject.asset);
			}
			if (worldPositionStays) {
				Vector3 ps = ReferenceEquals(p, null) ? Vector3.one : p.lossyScale;
				localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
				position = pos;
				eulerAngles = euler;
			}
			Engine.Refresh(gameObject);
		}

		// Self space with rotation ignored: moves by the vector in world units.
		public void Translate(Vector3 translation) { position += translation; }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}
}

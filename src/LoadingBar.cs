/*
 * Draws a sprite as a fill bar on a generated mesh: one quad shows the filled fraction of the
 * sprite in `color`, and an optional second quad shows the rest in `color2`. The value properties
 * keep the current value inside the minimum–maximum range. `SetVBO` fills cached vertex, UV,
 * triangle and color arrays from the sprite bounds and texture rect, and `RebuildMesh` copies them
 * into the filter's shared mesh. Setting a property alone does not redraw; `Set`, `Start` and
 * play-mode `OnValidate` call `RebuildMesh`. The `meshFilter` and `meshRenderer` accessors fetch
 * or add their components lazily, and an empty renderer material is filled from the `material`
 * field.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class LoadingBar : MonoBehaviour {
	public enum ValueMode{
		left_to_right,
		right_to_left,
		up_to_down,
		down_to_up
	}
	/// <summary>
	/// These fields are serialized, so Inspector edits bypass the clamping setters; `OnValidate`
	/// passes them back through the setters to clamp them again.
	/// </summary>
	[SerializeField] private float _curVal;
	[SerializeField] private float _minVal;
	[SerializeField] private float _maxVal;
	public ValueMode valueMode;
	public Sprite sprite;
	[SerializeField] private Material _material;
	public Color color;
	public bool enableColor2;
	public Color color2;
	/// <summary>
	/// Clamps into the range, e.g. with min 0 and max 1, setting 1.5 stores 1 and setting -2 stores
	/// 0. The mesh is not rebuilt.
	/// </summary>
	public float currentValue{
		get{ return _curVal;}
		set{ 
			if (value < _minVal) {
				_curVal = _minVal;
			} 
			else if (value > _maxVal) {
				_curVal = _maxVal;
			} 
			else {
				_curVal = value;
			}
		}
	}

	/// <summary>
	/// The new minimum is capped at the current maximum, then the current value is clamped into the
	/// new range.
	/// </summary>
	public float minimumValue{
		get{ return _minVal;}
		set{
			if (value > _maxVal) {
				_minVal = _maxVal;
			} 
			else {
				_minVal = value;
			}

			if (_curVal < _minVal) {
				_curVal = _minVal;
			} 
			else if (_curVal > _maxVal) {
				_curVal = _maxVal;
			}


		}
	}

	/// <summary>
	/// The new maximum is floored at the current minimum, then the current value is clamped into
	/// the new range.
	/// </summary>
	public float maximumValue{
		get{ return _maxVal;}
		set{
			if (value < _minVal) {
				_maxVal = _minVal;
			} 
			else {
				_maxVal = value;
			}

			if (_curVal < _minVal) {
				_curVal = _minVal;
			} 
			else if (_curVal > _maxVal) {
				_curVal = _maxVal;
			}

		}
	}

	public Material material{
		get{return _material;}
		// The renderer's material is replaced only when the new value is non-null; a null value
		// just clears the field.
		set{
			_material = value;
			if (_material) {
				meshRenderer.sharedMaterial = _material;
			}
		}
	}

	private MeshFilter _meshFilter;
	/// <summary>
	/// Cached after the first lookup. A component is added only if none is found.
	/// </summary>
	public MeshFilter meshFilter{
		get{
			if (!_meshFilter) {
				_meshFilter = GetComponent<MeshFilter>();
				if (!_meshFilter) {
					_meshFilter = gameObject.AddComponent<MeshFilter>();
				}
			}
			return _meshFilter;
		}
	}

	private MeshRenderer _meshRenderer;
	public MeshRenderer meshRenderer{
		get{
			if (!_meshRenderer) {
				_meshRenderer = GetComponent<MeshRenderer>();
				if (!_meshRenderer) {
					_meshRenderer = gameObject.AddComponent<MeshRenderer>();
					_meshRenderer.useLightProbes = false;
					_meshRenderer.receiveShadows = false;
				}
			}

			// Runs on every access, so a renderer left without a material picks up the `material`
			// field the next time it is read.
			if (!_meshRenderer.sharedMaterial) {
				_meshRenderer.sharedMaterial = material;
			}

			return _meshRenderer;
		}
	}
		

	/// <summary>
	/// Buffers reused on every rebuild: 8 vertices make two quads of 4, and 12 indices make two
	/// triangles per quad.
	/// </summary>
	Vector3[] _vertices = new Vector3[8];
	Vector2[] _uv = new Vector2[8];
	int[] _triangles = new int[12];
	Color[] _colors = new Color[8];

	/// <summary>
	/// Fills the buffers in the sprite's local units. Without a sprite, all eight vertices collapse
	/// to the origin, while the UVs and colors keep their previous contents.
	/// </summary>
	void SetVBO(){
		if (!sprite) {
			_vertices[0] = _vertices[1] = _vertices[2] = _vertices[3] = _vertices[4] = _vertices[5] = _vertices[6] = _vertices[7] = Vector3.zero;

			return;
		}

		Vector3 sc = sprite.bounds.center;
		Vector3 se = sprite.bounds.extents;
		Rect sr = sprite.rect;

		// Fraction of the range that is filled, e.g. min 0, max 100, current 25 gives 0.25 and
		// invPercent 0.75.
		float percent = (currentValue - minimumValue) / (maximumValue - minimumValue);
		float invPercent = 1 - percent;

		float sh = sprite.texture.height;
		float sw = sprite.texture.width;

		float x0 = sc.x - se.x;
		float x1 = sc.x + se.x;
		float y0 = sc.y - se.y;
		float y1 = sc.y + se.y;

		// Sprite rect in 0–1 texture coordinates; `su` and `sp` are its width and height in the
		// same units.
		float u0 = sr.xMin / sw;
		float u1 = sr.xMax / sw;
		float v0 = sr.yMin / sh;
		float v1 = sr.yMax / sh;

		float sp = sr.height / sh;
		float su = sr.width / sw;

		// In every mode the vertex order is bottom-left, top-left, bottom-right, top-right, which
		// the triangle list below relies on.
		switch(valueMode){
			case ValueMode.left_to_right: {
				_vertices[0] = new Vector3(x0, y0);
				_vertices[1] = new Vector3(x0, y1);
				// The moving edge is a blend of the two sides. With x0 = -1, x1 = 1 and percent
				// 0.25, it sits at -0.5. Its u is set to u1 - 0.75·su, so the texture is cropped
				// with the quad rather than stretched.
				_vertices[2] = new Vector3(x1 * percent + x0 * invPercent, y0);
				_vertices[3] = new Vector3(x1 * percent + x0 * invPercent, y1);

				_uv[0] = new Vector2(u0, v0);
				_uv[1] = new Vector2(u0, v1);
				_uv[2] = new Vector2(u1 - invPercent * su, v0);
				_uv[3] = new Vector2(u1 - invPercent * su, v1);

				// The second quad starts at the first quad's moving edge and runs to the far side,
				// covering the unfilled part.
				if (enableColor2) {
					_vertices[4] = new Vector3(x0 * invPercent + x1 * percent, y0);
					_vertices[5] = new Vector3(x0 * invPercent + x1 * percent, y1);
					_vertices[6] = new Vector3(x1, y0);
					_vertices[7] = new Vector3(x1, y1);

					_uv[4] = new Vector2(u0 + percent * su, v0);
					_uv[5] = new Vector2(u0 + percent * su, v1);
					_uv[6] = new Vector2(u1, v0);
					_uv[7] = new Vector2(u1, v1);
				}

				break;
			}

			// Mirror of left_to_right: the filled quad is anchored at x1 and grows toward x0.
			case ValueMode.right_to_left: {
				_vertices[0] = new Vector3(x0 * percent + x1 * invPercent, y0);
				_vertices[1] = new Vector3(x0 * percent + x1 * invPercent, y1);
				_vertices[2] = new Vector3(x1, y0);
				_vertices[3] = new Vector3(x1, y1);

				_uv[0] = new Vector2(u0 + invPercent * su, v0);
				_uv[1] = new Vector2(u0 + invPercent * su, v1);
				_uv[2] = new Vector2(u1, v0);
				_uv[3] = new Vector2(u1, v1);

				if (enableColor2) {
					_vertices[4] = new Vector3(x0, y0);
					_vertices[5] = new Vector3(x0, y1);
					_vertices[6] = new Vector3(x1 * invPercent + x0 * percent, y0);
					_vertices[7] = new Vector3(x1 * invPercent + x0 * percent, y1);

					_uv[4] = new Vector2(u0, v0);
					_uv[5] = new Vector2(u0, v1);
					_uv[6] = new Vector2(u1 - percent * su, v0);
					_uv[7] = new Vector2(u1 - percent * su, v1);
				}

				break;
			}

			// Vertical modes use y and v with `sp` in place of x, u and `su`.
			case ValueMode.down_to_up: {
				_vertices[0] = new Vector3(x0, y0);
				_vertices[1] = new Vector3(x0, y1 * percent + y0 * invPercent);
				_vertices[2] = new Vector3(x1, y0);
				_vertices[3] = new Vector3(x1, y1 * percent + y0 * invPercent);

				_uv[0] = new Vector2(u0, v0);
				_uv[1] = new Vector2(u0, v1 - invPercent * sp);
				_uv[2] = new Vector2(u1, v0);
				_uv[3] = new Vector2(u1, v1 - invPercent * sp);

				if (enableColor2) {
					_vertices[4] = new Vector3(x0, y0 * invPercent + y1 * percent);
					_vertices[5] = new Vector3(x0, y1);
					_vertices[6] = new Vector3(x1, y0 * invPercent + y1 * percent);
					_vertices[7] = new Vector3(x1, y1);

					_uv[4] = new Vector2(u0, v0 + percent * sp);
					_uv[5] = new Vector2(u0, v1);
					_uv[6] = new Vector2(u1, v0 + percent * sp);
					_uv[7] = new Vector2(u1, v1);
				}

				break;
			}

			case ValueMode.up_to_down: {
				_vertices[0] = new Vector3(x0, y0 * percent + y1 * invPercent);
				_vertices[1] = new Vector3(x0, y1);
				_vertices[2] = new Vector3(x1, y0 * percent + y1 * invPercent);
				_vertices[3] = new Vector3(x1, y1);

				_uv[0] = new Vector2(u0, v0 + invPercent * sp);
				_uv[1] = new Vector2(u0, v1);
				_uv[2] = new Vector2(u1, v0 + invPercent * sp);
				_uv[3] = new Vector2(u1, v1);

				if (enableColor2) {
					_vertices[4] = new Vector3(x0, y0);
					_vertices[5] = new Vector3(x0, y1 * invPercent + y0 * percent);
					_vertices[6] = new Vector3(x1, y0);
					_vertices[7] = new Vector3(x1, y1 * invPercent + y0 * percent);

					_uv[4] = new Vector2(u0, v0);
					_uv[5] = new Vector2(u0, v1 - percent * sp);
					_uv[6] = new Vector2(u1, v0);
					_uv[7] = new Vector2(u1, v1 - percent * sp);
				}

				break;
			}
		}

		// With the second quad off, its four vertices sit at one point, so its triangles have no
		// area and draw nothing.
		if(!enableColor2){
			_vertices[4] = _vertices[5] = _vertices[6] = _vertices[7] = Vector2.zero;
		}

		// Triangles 0-1-2 and 3-2-1 cover quad one; 4-5-6 and 7-6-5 cover quad two with the same
		// winding.
		_triangles[0] = 0;
		_triangles[1] = 1;
		_triangles[2] = 2;
		_triangles[3] = 3;
		_triangles[4] = 2;
		_triangles[5] = 1;

		_triangles[6] = 4;
		_triangles[7] = 5;
		_triangles[8] = 6;
		_triangles[9] = 7;
		_triangles[10] = 6;
		_triangles[11] = 5;

		// The first four vertices take `color`. The last four take `color2` only when it is
		// enabled; otherwise they keep their earlier values.
		for (int i = 0; i < _colors.Length; i++) {
			if (i < 4) {
				_colors[i] = color;
			}
			else if(enableColor2){
				_colors[i] = color2;
			}
		}
	}

	/// <summary>
	/// Reuses the filter's shared mesh when one exists, so repeated rebuilds do not allocate new
	/// meshes.
	/// </summary>
	public void RebuildMesh(){
		Mesh me = meshFilter.sharedMesh;

		if (!me) {
			me = new Mesh ();
			me.name = "bar";
			me.Optimize ();
		} else {
			// Clearing first drops the old triangle list before the new vertices are assigned.
			me.Clear (false);
		}

		SetVBO ();

		// Marks the mesh as often updated, since it is rewritten whenever the value changes.
		me.MarkDynamic ();

		me.vertices = _vertices; 
		me.uv = _uv;
		me.triangles = _triangles;
		me.colors = _colors;

		// Normals and bounds are recomputed so lighting and culling follow the new vertex
		// positions.
		me.RecalculateNormals ();
		me.RecalculateBounds ();

		// Needed when a new mesh was created above; for a reused mesh, this reassigns the same
		// object.
		meshFilter.sharedMesh = me;
	}

	public void Set(float curValue){
		currentValue = curValue;
		RebuildMesh ();
	}

	/// <summary>
	/// The minimum is applied before the maximum, so the new minimum is checked against the old
	/// maximum, not the new one.
	/// </summary>
	public void Set(float curValue, float maxValue, float minValue = 0){
		minimumValue = minValue;
		maximumValue = maxValue;
		currentValue = curValue;
		RebuildMesh ();
	}

	/// <summary>
	/// Unity calls this when the component is added or reset, giving a 0–1 range that starts full,
	/// in white over black.
	/// </summary>
	void Reset(){
		minimumValue = 0;
		maximumValue = 1;
		currentValue = 1;
		valueMode = ValueMode.left_to_right;

		color = Color.white;
		enableColor2 = true;
		color2 = Color.black;
	}

	void Start(){
		meshRenderer.receiveShadows = false;
		meshRenderer.useLightProbes = false;

		if (sprite && meshRenderer.sharedMaterial) {
			// This changes the shared material, so every renderer using that material gets this
			// sprite's texture.
			meshRenderer.sharedMaterial.mainTexture = sprite.texture;
		}
		RebuildMesh ();
	}

	void OnValidate(){
		// Re-runs the setters on the Inspector values. The current value is clamped against the
		// old range first, then clamped again by the maximum and minimum setters.
		currentValue = _curVal;
		maximumValue = _maxVal;
		minimumValue = _minVal;

		meshRenderer.sharedMaterial = material;

		//Application.isPlaying di OnValidate supaya tidak dieksekusi di editor mode agar animasi Mesh berwarna hijau di scene view tidak stuck di editor mode
		if(Application.isPlaying){
			RebuildMesh ();
		}
	}

	void OnDrawGizmosSelected(){
		if (sprite) {
			Gizmos.color = Color.green;
			Gizmos.matrix = transform.localToWorldMatrix;
			// The gizmo matrix is set to the object's transform, so the sprite bounds are drawn in
			// local space, matching the mesh.
			Gizmos.DrawWireCube (sprite.bounds.center, sprite.bounds.size);
		}
	}
}

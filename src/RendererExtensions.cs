using UnityEngine;

/// <summary>
/// 2D hit and visibility tests from a renderer's bounds.
/// </summary>
public static class RendererExtensions {

	/// <summary>
	/// False for a renderer not shown: disabled, or its object inactive.
	/// </summary>
	public static bool IsOnPoint(this Renderer renderer, Vector3 point) {
		Bounds b = renderer.bounds;
		return renderer.enabled && renderer.gameObject.activeInHierarchy
			&& point.x >= b.center.x - b.extents.x && point.x <= b.center.x + b.extents.x
			&& point.y >= b.center.y - b.extents.y && point.y <= b.center.y + b.extents.y;
	}

	/// <summary>
	/// True when the bounds overlap the orthographic camera's view.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera) {
		Bounds b = renderer.bounds;
		float halfHeight = camera.orthographicSize;
		float halfWidth = halfHeight * camera.aspect;
		Vector3 c = camera.transform.position;
		return b.center.x + b.extents.x >= c.x - halfWidth && b.center.x - b.extents.x <= c.x + halfWidth
			&& b.center.y + b.extents.y >= c.y - halfHeight && b.center.y - b.extents.y <= c.y + halfHeight;
	}
}

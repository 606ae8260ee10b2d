using UnityEngine;

/// <summary>
/// Defines a rectangular area for 2D overlap queries.
/// </summary>
public class BoxArea2D : MonoBehaviour {
	/// <summary>
	/// Local rectangle around the pivot, scaled by lossyScale; the default is a unit square centred
	/// on the object.
	/// </summary>
	public Rect rect = new Rect( -0.5f,-0.5f,1,1 );

	/// <summary>
	/// -1 sets every bit, so all layers match by default.
	/// </summary>
	public LayerMask layerMask = -1;
	/// <summary>
	/// Infinite bounds leave the z depth filter open.
	/// </summary>
	public float minDepth=float.NegativeInfinity;
    public float maxDepth=float.PositiveInfinity;
	
	
	#region Area Check methods
	
	/// <summary>
	/// Performs an OverlapArea query with the size of this area, on the specified layerMask.
	/// </summary>
	/// <returns>The <see cref="System.Int32"/>.</returns>
	/// <param name="result">Result.</param>
	public int OverlapAreaNonAlloc( Collider2D[] result ) {
		return OverlapAreaNonAlloc( result, layerMask,minDepth,maxDepth);
	}

	/// <summary>
	/// Performs an OverlapArea query with the size of this area, on the specified layerMask.
	/// </summary>
	/// <returns>The <see cref="System.Int32"/>.</returns>
	/// <param name="result">Result.</param>
	/// <param name="layerMaskTarget">Layer mask target.</param>
	public int OverlapAreaNonAlloc( Collider2D[] result, int layerMaskTarget ) {
		return OverlapAreaNonAlloc( result, layerMaskTarget, minDepth, maxDepth );
	}

	/// <summary>
	/// Overlaps the area non alloc.
	/// </summary>
	/// <returns>The area non alloc.</returns>
	/// <param name="result">Result.</param>
	/// <param name="layerMaskTarget">Layer mask target.</param>
	/// <param name="minDepthTarget">Minimum depth.</param>
	/// <param name="maxDepthTarget">Max depth.</param>
	public int OverlapAreaNonAlloc( Collider2D[] result, int layerMaskTarget, float minDepthTarget, float maxDepthTarget ) {
		// Corners are position plus rect edge times world scale, e.g. x 2, scale 3, xMin -0.5
		// gives 0.5. Rotation is ignored, and results past result.Length are dropped.
		return Physics2D.OverlapAreaNonAlloc(new Vector2(transform.position.x + (rect.xMin * transform.lossyScale.x), transform.position.y + (rect.yMin * transform.lossyScale.y)), new Vector2(transform.position.x + (rect.xMax * transform.lossyScale.x), transform.position.y + (rect.yMax * transform.lossyScale.y)), result, layerMaskTarget, minDepthTarget, maxDepthTarget);
	}
	
	#endregion
}

using UnityEngine;

/// <summary>
/// The moving part of the hero list, dragged by DHPickHeroesList and kept between maxPosBottom and
/// maxPosTop.
/// </summary>
public class DHPickHeroesScroll : MonoBehaviour {

	public float maxPosTop;
	public float maxPosBottom;

	private Vector3 pos;

	public void MoveList(float dy) {
		pos = transform.localPosition;
		pos.y = Mathf.Max(maxPosBottom, Mathf.Min(pos.y + dy, maxPosTop));
		transform.localPosition = pos;
	}
}

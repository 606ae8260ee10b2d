using UnityEngine;

/// <summary>
/// A shop page's row of boxes: it rests at x = maxLeft, and a drag slides it left from there by up
/// to slideLength, so the boxes past the screen come into view.
/// </summary>
public class DHSlidingBox : MonoBehaviour
{
	public float maxLeft;
	public float slideLength;
	/// <summary>
	/// Set while a popup is open over the page, so a drag does not move the row under it.
	/// </summary>
	public bool isFreeze;

	private float lastX;
	private Vector3 worldPos;

	/// <summary>
	/// Brings the row back to where it rests.
	/// </summary>
	public void TransitionIn() {
		Vector3 pos = this.transform.position;
		pos.x = this.maxLeft;
		this.transform.position = pos;
	}

	private void Update () {
		if (Input.GetMouseButton(0))
		{
			this.worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The press only marks where the drag starts; each held frame after it moves the row
			// by the pointer's change.
			if (!Input.GetMouseButtonDown(0) && !this.isFreeze) {
				Vector3 pos = this.transform.position;
				pos.x += this.worldPos.x - this.lastX;
				if (pos.x < this.maxLeft - this.slideLength) {
					pos.x = this.maxLeft - this.slideLength;
				}
				else if (pos.x > this.maxLeft) {
					pos.x = this.maxLeft;
				}
				this.transform.position = pos;
			}
			this.lastX = this.worldPos.x;
		}
	}
}

using UnityEngine;

/// <summary>
/// A shop page's row of boxes: a drag slides it sideways, between maxLeft and the x it starts at.
/// </summary>
public class DHSlidingBox : MonoBehaviour
{
	public float maxLeft;
	/// <summary>
	/// Set while a popup is open over the page, so a drag does not move the row under it.
	/// </summary>
	public bool isFreeze;

	private float startX;
	private float lastX;
	private Vector3 worldPos;

	private void Awake() {
		this.startX = this.transform.position.x;
	}

	/// <summary>
	/// Brings the row back to its start.
	/// </summary>
	public void TransitionIn() {
		Vector3 pos = this.transform.position;
		pos.x = this.startX;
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
				if (pos.x < this.maxLeft) {
					pos.x = this.maxLeft;
				}
				else if (pos.x > this.startX) {
					pos.x = this.startX;
				}
				this.transform.position = pos;
			}
			this.lastX = this.worldPos.x;
		}
	}
}

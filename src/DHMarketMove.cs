/*
 * Treats a short horizontal drag inside a vertical band as a tap that switches the shop page:
 * index 0 opens the diamond page and index 1 the coin page.
 */
using UnityEngine;

public class DHMarketMove : MonoBehaviour
{
	public int index;
	public Transform shopUI;
	private int moveLength;

	private Vector3 worldPos;
	private float x;
	private float vx;

	private void Start () {
		this.moveLength = 0;
	}

	private void OnEnable() {
		this.moveLength = 0;
	}

	private void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			// moveLength counts frames in which x changed. A release after 1 to 6 such frames
			// switches the page, while no movement or a longer drag does not.
			if (this.moveLength < 7 && this.moveLength != 0) {
				if (this.index == 0) {
					this.shopUI.GetComponent<DHShopInfo>().setToDiamondPage();
				}
				else if (this.index == 1) {
					this.shopUI.GetComponent<DHShopInfo>().setToCoinPage();
				}
			}
			this.moveLength = 0;
		}
		else if (Input.GetMouseButton(0))
		{
			this.worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A hold outside y between -2.6 and 2.5 resets the count.
			if (this.worldPos.y > -2.6f && this.worldPos.y < 2.5f) {
				float x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;

				// A new touch starts its run where it is pressed.
				if (Input.GetMouseButtonDown(0)) {
					this.vx = x;
				}

				// A frame with no change in x resets the count, so a pause in the middle of a drag
				// starts it over.
				if (vx == x) {
					this.moveLength = 0;
				}
				else {
					this.vx = x;
					this.moveLength++;
				}
			}
			else {
				this.moveLength = 0;
			}
		}
	}
}

/*
 * Notice popup with a single OK button. Enabling it disables the item box, its option and
 * selected-slot components, the preview and the item UI. Releasing over OK re-enables them and
 * fires the animator's "close" trigger. While the mouse is held, OK is drawn at 1.1 scale under
 * the pointer and at 1 otherwise.
 */
using UnityEngine;

public class DHNoVideoFreeItem : MonoBehaviour {
	public Camera camera;
	public Animator animator;
	public Collider2D okbutton;
	public DHPickItemBox itembox;
	public DHPickItemPreview itempreview;
	public DHPickItemUI itemui;
	private Vector3 worldpos;
	private readonly Vector3 oriscale = new Vector3 (1f, 1f, 1f);
	private readonly Vector3 zoomscale = new Vector3 (1.1f, 1.1f, 1.1f);

	private void DisableOther (bool disable) {
		itembox.enabled = !disable;
		int n = itembox.itemList.Length;
		for (int i = 0; i < n; i++) {
			itembox.itemList[i].GetComponent<DHPickItemOption>().enabled = !disable;
		}
		n = itembox.selectedList.Length;
		for (int i = 0; i < n; i++) {
			itembox.selectedList[i].GetComponent<DHPickItemSelectedBox>().enabled = !disable;
		}
		itempreview.enabled = !disable;
		itemui.enabled = !disable;
	}
	private void OnEnable () {
		DisableOther (true);
	}
	private void Update () {
		if (Input.GetMouseButtonUp(0)) {
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(okbutton.OverlapPoint(worldpos)){
				DisableOther (false);
				animator.SetTrigger ("close");
				// The held branch stops running once the button is up, so the zoomed scale must be
				// reset here.
				okbutton.transform.localScale = oriscale;
			}
		} else if (Input.GetMouseButton (0)) {
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(okbutton.OverlapPoint(worldpos)){
				okbutton.transform.localScale = zoomscale;
			} else {
				okbutton.transform.localScale = oriscale;
			}
		}
	}
}

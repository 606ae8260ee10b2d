/*
 * Confirmation popup for a free item. While it is enabled, the item box, every option and
 * selected-slot component, the preview and the item UI are switched off, so only the popup reacts
 * to taps. Releasing over yes plays a sound, shows an ad and fires "close". Releasing over no
 * re-enables the picker and fires "close". While the mouse is held, each button grows to 1.1 scale
 * under the pointer.
 */
using UnityEngine;

public class DHFreeItemConfirm : MonoBehaviour {
	public Camera camera;
	public Animator animator;
	public Collider2D yesbutton;
	public Collider2D nobutton;
	public DHPickItemBox itembox;
	public DHPickItemPreview itempreview;
	public DHPickItemUI itemui;
	public DHRandomingFreeItem randomingfreeitem;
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
	private void effectbutton(Collider2D button){
		if (button.OverlapPoint(worldpos)) {
			button.transform.localScale = zoomscale;
		} else {
			button.transform.localScale = oriscale;
		}
	}
	private void Update () {
		if (Input.GetMouseButtonUp(0)) {
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(yesbutton.OverlapPoint(worldpos)){
				MusicManager.Instance.PlaySoundButton ();
				// Unlocking waits for the ad callback, so the picker stays disabled while the ad
				// runs; only the result "Finished" also activates the random free item.
				System.Action<string> onAdClosed = (result) =>{
					DisableOther (false);
					Debug.Log(result);
					yesbutton.transform.localScale = oriscale;
					if(result.Equals("Finished")){
						randomingfreeitem.gameObject.SetActive (true);
					}
				};
				DHAds.Instance.ShowAds (onAdClosed);
				animator.SetTrigger ("close");
			} else if (nobutton.OverlapPoint (worldpos)) {
				MusicManager.Instance.PlaySoundButton();
				DisableOther (false);
				animator.SetTrigger ("close");
				nobutton.transform.localScale = oriscale;
			}
		} else if (Input.GetMouseButton (0)) {
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			effectbutton(yesbutton);
			effectbutton(nobutton);
		}
	}
}

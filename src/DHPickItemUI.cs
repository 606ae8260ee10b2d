using UnityEngine;

/// <summary>
/// Item picking screen buttons: next fades to the battle, back to the hero picking; the free item
/// box asks for an ad when one is ready, else tells there is no video.
/// </summary>
public class DHPickItemUI : MonoBehaviour {
	public Transform nextButton;
	public Transform backButton;
	public Transform freeItemButton;
	public DHFreeItemConfirm freeitemconfirm;
	public DHNoVideoFreeItem novideofreeitem;

	private Vector3 buttonZoom = new Vector3 (1.1f, 1.1f, 1.1f);
	private Vector3 buttonOri = new Vector3 (1f, 1f, 1f);

	private Vector3 worldPos;

	void setTapEffect (Transform button) {
		if (button.GetComponent<Renderer>().IsOnPoint(worldPos)) {
			button.localScale = buttonZoom;
		} else {
			button.localScale = buttonOri;
		}
	}

	private void Update () {
		if (Input.GetMouseButtonUp (0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (nextButton.GetComponent<Renderer>().IsOnPoint(worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				nextButton.localScale = buttonOri;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(8);
			} else if (backButton.GetComponent<Renderer>().IsOnPoint(worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				backButton.localScale = buttonOri;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(4);
			} else if (freeItemButton.GetComponent<Renderer>().IsOnPoint(worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				freeItemButton.localScale = buttonOri;
				// The popups lock this screen while open and give it back when they close.
				if (DHAds.Instance.IsReady()) {
					freeitemconfirm.gameObject.SetActive(true);
				} else {
					novideofreeitem.gameObject.SetActive(true);
				}
			}
		} else if (Input.GetMouseButton (0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			setTapEffect(nextButton);
			setTapEffect(backButton);
			setTapEffect(freeItemButton);
		}
	}
}

/*
 * Handles the map screen's zoom, next and back buttons, using this object's camera to turn the
 * pointer into a world position. While the mouse is held, the button under the pointer is
 * enlarged, and holding over zoom or next disables the pion script. On release the pion script is
 * enabled again and the button under the pointer acts: zoom toggles the camera view, next fades to
 * scene 4 and back fades to scene 2.
 */
using UnityEngine;

public class DHMapUI : MonoBehaviour {

	public Transform zoomButton;
	public Transform nextButton;
	public Transform backButton;

	public Sprite zoomInIcon;
	public Sprite zoomOutIcon;

	public DHCameraControl cameraControl;

	public DHPionHeroes pionscript;

	private Vector3 worldPos;
	readonly Vector3 zoomScale = new Vector3(0.6f,0.6f,1);
	readonly Vector3 oriScale = new Vector3(0.5f,0.5f,1);
	readonly Vector3 zoomScaleBack = new Vector3(0.45f,0.45f,0.45f);
	readonly Vector3 oriScaleBack = new Vector3(0.35f,0.35f,0.35f);

	void buttonOnDown(Transform button) {
		if (button.GetComponent<Collider2D>().
		    OverlapPoint(worldPos)) {
			pionscript.enabled = false;
			button.localScale = zoomScale;
		} else {
			button.localScale = oriScale;
		}
	}

	void Update () {

		if (Input.GetMouseButtonUp(0)) {
			pionscript.enabled = true;

			worldPos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			if (zoomButton.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				zoomButton.localScale = oriScale;
				// Zoom is ignored while the camera is still moving; after the toggle, the icon
				// shows zoom-out when zoomed in and zoom-in otherwise.
				if(!cameraControl.isMoving) {
					MusicManager.Instance.PlaySoundButton();
					cameraControl.changeOrientation();

					if(cameraControl.IsZoomIn){
						zoomButton.GetComponent<SpriteRenderer>().sprite = zoomOutIcon;
					}
					else{
						zoomButton.GetComponent<SpriteRenderer>().sprite = zoomInIcon;
					}
				}
			}
			else if (nextButton.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				nextButton.localScale = oriScale;
				MusicManager.Instance.PlaySoundButton();

				// The chosen stage is one more than the pion's target, so target 0 gives stage 1.
				GameData.SelectedStage = pionscript.Target + 1;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(4);
			}
			else if(backButton.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				backButton.localScale = oriScaleBack;
				MusicManager.Instance.PlaySoundButton();
				
				Camera.main.GetComponent<TransitionHandler>().FadeIn(2);
			}

		} else if (Input.GetMouseButton(0)) {

			worldPos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			buttonOnDown(zoomButton);
			buttonOnDown(nextButton);

			if(backButton.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				backButton.localScale = zoomScaleBack;
			}
			else{
				backButton.localScale = oriScaleBack;
			}
		}



	}
}

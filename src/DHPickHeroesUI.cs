/*
 * Next and back buttons for hero picking, tested with IsOnPoint against the mouse in main-camera
 * world space. Releasing over next loads scene 5 if GameData reports an available slot; otherwise
 * it shows the empty-slot notice. Releasing over back fades to the shop mission state. While held,
 * each button scales to 1.1 under the pointer.
 */
using UnityEngine;

public class DHPickHeroesUI : MonoBehaviour {
	public Transform nextButton;
	public Transform backButton;
	public DHEmptySlotHeroes emptyslotheroes;
	private int selectedButtons;
	
	private Vector3 buttonZoom = new Vector3 (1.1f, 1.1f, 1.1f);
	private Vector3 buttonOri = new Vector3 (1f, 1f, 1f);
	
	private Vector3 worldPos;
	
	private void Update(){
		if (Input.GetMouseButtonUp (0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(nextButton.GetComponent<Renderer>().IsOnPoint(worldPos)){
				MusicManager.Instance.PlaySoundButton();
				// Reset on release, because the held branch that restores scale no longer runs
				// after the button goes up.
				nextButton.localScale = buttonOri;
				if(GameData.GetNumberAviableSlot () != 0){
					Application.LoadLevel (5);
				}else{
					emptyslotheroes.gameObject.SetActive(true);
				}
			} else if (backButton.GetComponent<Renderer> ().IsOnPoint (worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				backButton.localScale = buttonOri;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(TransitionHandler.GameState.GS_SHOP_MISSION);
			}
		} else if (Input.GetMouseButton (0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(nextButton.GetComponent<Renderer>().IsOnPoint(worldPos)){
				nextButton.localScale = buttonZoom;
			} else {
				nextButton.localScale = buttonOri;
			}
			if(backButton.GetComponent<Renderer>().IsOnPoint(worldPos)){
				backButton.localScale = buttonZoom;
			} else {
				backButton.localScale = buttonOri;
			}
		}
		
	}
}

/*
 * Empties picked-hero slots on a tap. While the button is held, a filled slot under the pointer
 * zooms. On release every slot's scale is reset, and each filled slot under the pointer is set to
 * -1 in GameData.HeroSlot and redrawn through DHPickHeroesBox.ShowSlot.
 */
using UnityEngine;

/// <summary>
/// The picked-hero slots: a tap on a filled slot empties it.
/// </summary>
public class DHPickHeroesSelectedBox : MonoBehaviour {

	public DHPickHeroesBox pickheroesbox;

	private Vector3 worldPos;
	private Vector3 buttonZoom = new Vector3 (1.1f, 1.1f, 1.1f);
	private Vector3 buttonOri = new Vector3 (1f, 1f, 1f);

	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 0; i < pickheroesbox.selectedList.Length; i++) {
				Transform slot = pickheroesbox.selectedList[i].transform;
				slot.localScale = buttonOri;
				// An empty slot is skipped, so tapping it plays no sound and changes nothing.
				if (GameData.HeroSlot[i] != -1 && slot.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
					MusicManager.Instance.PlayUnselectButton();
					GameData.HeroSlot[i] = -1;
					pickheroesbox.ShowSlot(i);
				}
			}
		} else if (Input.GetMouseButton(0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 0; i < pickheroesbox.selectedList.Length; i++) {
				Transform slot = pickheroesbox.selectedList[i].transform;
				if (GameData.HeroSlot[i] != -1 && slot.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
					slot.localScale = buttonZoom;
				} else {
					slot.localScale = buttonOri;
				}
			}
		}
	}
}

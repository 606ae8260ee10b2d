/*
 * Shows the free-item slot. When GameData.main.FreeItem is -1 it hides the glow and draws emblem 4
 * in black; otherwise it glows and draws that item's emblem in white.
 */
using UnityEngine;

public class DHFreeItemBox : MonoBehaviour {
	public SpriteRenderer myspriterenderer;
	public Sprite[] ItemEmblemList;
	public GameObject glowingeffect;
    void Start () {
        Init();
    }
	public void Init () {
		if(GameData.main.FreeItem == -1){
			glowingeffect.gameObject.SetActive(false);
			myspriterenderer.sprite = ItemEmblemList[4];	
			myspriterenderer.color = Color.black;
		}
		else {
			glowingeffect.gameObject.SetActive(true);
			// FreeItem is used directly as an array index, so it must fall within ItemEmblemList.
			myspriterenderer.sprite = ItemEmblemList[GameData.main.FreeItem];	
			myspriterenderer.color = Color.white;
		}
	}
}

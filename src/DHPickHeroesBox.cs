using UnityEngine;

/// <summary>
/// The hero list: a tap on an unlocked hero puts it in the first empty slot GameData keeps, and
/// the slot shows the hero and its mana. Hero i's box is heroList[i]; mana[i] is its cost.
/// </summary>
public class DHPickHeroesBox : MonoBehaviour {

	public Transform[] heroList;
	public int[] mana;
	public DHPickHeroesSelected[] selectedList;

	private int curIndex = -1;
	private Vector3 pressPos;
	private Vector3 worldPos;
	private Vector3 buttonZoom = new Vector3 (1.1f, 1.1f, 1.1f);
	private Vector3 buttonOri = new Vector3 (1f, 1f, 1f);

	void Start () {
		for (int i = 0; i < selectedList.Length; i++) {
			ShowSlot(i);
		}
	}

	/// <summary>
	/// Shows slot as GameData keeps it: the hero's picture and mana, or nothing while it is empty.
	/// </summary>
	public void ShowSlot (int slot) {
		int hero = GameData.HeroSlot[slot];
		selectedList[slot].GetComponent<SpriteRenderer>().sprite = hero == -1 ? null : heroList[hero].GetComponent<SpriteRenderer>().sprite;
		selectedList[slot].Mana = hero == -1 ? 0 : mana[hero];
	}

	void PickHero (int hero) {
		for (int i = 0; i < selectedList.Length; i++) {
			if (GameData.HeroSlot[i] == -1) {
				GameData.HeroSlot[i] = hero;
				ShowSlot(i);
				break;
			}
		}
	}

	int HeroOnPoint () {
		worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		for (int i = 0; i < heroList.Length; i++) {
			if (heroList[i].GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Acts on a tap only: a release over the box pressed, with the list scrolled since the press
	/// by less than a finger's wobble, so a drag that scrolls the list picks nothing.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			if (curIndex != -1) {
				heroList[curIndex].localScale = buttonOri;
				if (HeroOnPoint() == curIndex && Vector3.Distance(heroList[curIndex].position, pressPos) < 0.1f && GameData.HeroUnlocked[curIndex]) {
					MusicManager.Instance.PlaySoundButton();
					PickHero(curIndex);
				}
			}
			curIndex = -1;
		} else if (Input.GetMouseButtonDown(0)) {
			curIndex = HeroOnPoint();
			if (curIndex != -1) {
				pressPos = heroList[curIndex].position;
				heroList[curIndex].localScale = buttonZoom;
			}
		}
	}
}

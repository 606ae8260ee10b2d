/*
 * Shows exactly one of three buttons for the item-10 box: purchased if slot 9 is owned, buy if
 * slot 8 is owned, and not available otherwise.
 */
using UnityEngine;

public class DHBoxItem10 : MonoBehaviour
{
	public Transform notavailablebutton;
	public Transform purchasedbutton;
	public Transform buybutton;

	private void Start () {
		this.RefreshStatus();
	}

	public void RefreshStatus() {
		// All three buttons are hidden first, so no button from an earlier state stays on.
		this.notavailablebutton.gameObject.SetActive(false);
		this.purchasedbutton.gameObject.SetActive(false);
		this.buybutton.gameObject.SetActive(false);

		if (GameData.MyItemsQuantity[9] > 0) {
			this.purchasedbutton.gameObject.SetActive(true);
		}
		else if (GameData.MyItemsQuantity[8] > 0) {
			this.buybutton.gameObject.SetActive(true);
		}
		else {
			this.notavailablebutton.gameObject.SetActive(true);
		}

	}

}

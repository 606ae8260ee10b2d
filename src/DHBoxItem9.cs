/*
 * Shows either the purchased or the buy button for slot 8, then refreshes the item-10 box, because
 * that box's buy button depends on slot 8.
 */
using UnityEngine;

public class DHBoxItem9 : MonoBehaviour
{
	public Transform buybutton;
	public Transform purchasedbutton;
	public DHBoxItem10 boxitem10;

	private void Start () {
		this.RefreshStatus();
	}

	public void RefreshStatus() {
		this.purchasedbutton.gameObject.SetActive(false);
		this.buybutton.gameObject.SetActive(false);

		if (GameData.MyItemsQuantity[8] > 0) {
			this.purchasedbutton.gameObject.SetActive(true);
		}
		else {
			this.buybutton.gameObject.SetActive(true);
		}

		this.boxitem10.RefreshStatus();
	}
	
}

using UnityEngine;

/// <summary>
/// The coin page: a pack's buy button asks the store for that pack, and the free coin box, once its
/// cooldown is over, gives coinbonus coins. Either shows the purchase notice.
/// </summary>
public class DHSlotCoins : MonoBehaviour
{
	public int coinbonus;
	public DHShopInfo shopinfo;
	public DHPurchaseCoin purchasenotice;
	public DHFreeCoinBox freecoinbox;
	public DHBoxCoins[] boxcoins;

	private Vector3 worldpos;
	private readonly Vector3 oriScale = new Vector3(1f, 1f, 1f);
	private readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);

	private void buttonHoverEffect(Collider2D button) {
		if (button.OverlapPoint(worldpos)) {
			button.transform.localScale = this.zoomScale;
		}
		else {
			button.transform.localScale = this.oriScale;
		}
	}

	/// <summary>
	/// Runs only for a paid purchase.
	/// </summary>
	private void onPaid(DHSKU sku) {
		GameData.Coin += sku.Value;
		shopinfo.setCoin();
		purchasenotice.gameObject.SetActive(true);
	}

	private void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			this.worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The free box's collider is only enabled once its cooldown is over.
			if (this.freecoinbox.mycollider.OverlapPoint(worldpos)) {
				MusicManager.Instance.PlaySoundButton();
				this.freecoinbox.mycollider.transform.localScale = this.oriScale;
				GameData.Coin += this.coinbonus;
				GameData.main.SetNewCoinCooldown();
				shopinfo.setCoin();
				purchasenotice.gameObject.SetActive(true);
			}

			for (int i = 0; i < this.boxcoins.Length; i++)
			{
				if (this.boxcoins[i].buttonbuy.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
					MusicManager.Instance.PlaySoundButton();
					this.boxcoins[i].buttonbuy.localScale = this.oriScale;
					DHIAB.Instance.Purchase(DHIAB.Instance.googlecoinskus[this.boxcoins[i].index], this.onPaid);
				}
			}
		}
		else if (Input.GetMouseButton(0))
		{
			this.worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			this.buttonHoverEffect(this.freecoinbox.mycollider);
			for (int i = 0; i < this.boxcoins.Length; i++)
			{
				this.buttonHoverEffect(this.boxcoins[i].buttonbuy.GetComponent<Collider2D>());
			}
		}
	}
}

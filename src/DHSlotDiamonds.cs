using UnityEngine;

/// <summary>
/// The diamond page: a pack's buy button asks the store for that pack, and the free diamond box,
/// once its cooldown is over, asks to watch an ad for diamonds.
/// </summary>
public class DHSlotDiamonds : MonoBehaviour
{
	public DHShopInfo shopinfo;
	public DHPurchaseDiamond purchasenotice;
	public DHFreeDiamondBox freediamondbox;
	public DHFreeDiamondConfirm freediamondconfirm;
	public DHBoxDiamonds[] boxdiamonds;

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
		GameData.AddDiamond(sku.Value);
		shopinfo.setDiamond();
		purchasenotice.gameObject.SetActive(true);
	}

	private void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			this.worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The free box's collider is only enabled once its cooldown is over.
			if (this.freediamondbox.mycollider.OverlapPoint(worldpos)) {
				MusicManager.Instance.PlaySoundButton();
				this.freediamondbox.mycollider.transform.localScale = this.oriScale;
				this.freediamondconfirm.gameObject.SetActive(true);
			}

			for (int i = 0; i < this.boxdiamonds.Length; i++)
			{
				if (this.boxdiamonds[i].buttonbuy.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
					MusicManager.Instance.PlaySoundButton();
					this.boxdiamonds[i].buttonbuy.localScale = this.oriScale;
					DHIAB.Instance.Purchase(DHIAB.Instance.googlediamondskus[this.boxdiamonds[i].index], this.onPaid);
				}
			}
		}
		else if (Input.GetMouseButton(0))
		{
			this.worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			this.buttonHoverEffect(this.freediamondbox.mycollider);
			for (int i = 0; i < this.boxdiamonds.Length; i++)
			{
				this.buttonHoverEffect(this.boxdiamonds[i].buttonbuy.GetComponent<Collider2D>());
			}
		}
	}
}

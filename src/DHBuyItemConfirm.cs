/*
 * Confirmation dialog for buying a shop item. setData stores the chosen box and shows its price
 * and icon. A release over yes calls GameData.BuyItem. A result of 0 refreshes the diamond
 * display, the box count, the item 9 or 10 buttons and the item's achievement status, then closes
 * the dialog. Any other result opens the not-enough-diamond dialog and hides this one. While the
 * mouse is held, a button under the pointer grows; no or Escape closes the dialog.
 */
using UnityEngine;

public class DHBuyItemConfirm : MonoBehaviour
{
	private readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	private readonly Vector3 oriScale = new Vector3(1f, 1f, 1f);

	public Transform yesbutton;
	public Transform nobutton;
	public TypogenicText price;
	public SpriteRenderer icon;
	public Animator animator;
	public DHShopInfo shopinfo;
	public DHSlotItems slotitems;
	public DHNotEnoughDiamond notenoughdiamond;


	private Vector3 worldpos;
	private DHBoxItems boxitem;

	private void buttonHoverEffect(Transform button) {
		if (button.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
			button.localScale = this.zoomScale;
		}
		else {
			button.localScale = this.oriScale;
		}
	}

	/// <summary>
	/// Plays the close trigger and re-enables the shop and the item slot, which were disabled when
	/// the dialog opened.
	/// </summary>
	private void close () {
		MusicManager.Instance.PlaySoundButton();
		animator.SetTrigger("close");
		shopinfo.enabled = true;
		slotitems.enabled = true;
	}

	public void setData(DHBoxItems boxitem) {
		this.boxitem = boxitem;
		this.price.Text = boxitem.price.ToString();
		this.icon.sprite = boxitem.icon.sprite;
	}
	

	private void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			this.close();
		}

		if (Input.GetMouseButtonUp(0))
		{
			// The world point comes from a Camera on this same object, not from Camera.main.
			this.worldpos = this.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			if (this.yesbutton.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
				this.yesbutton.localScale = this.oriScale;
				int result = GameData.BuyItem(this.boxitem.index);
				if (result == 0) {
					shopinfo.setDiamond();
					this.boxitem.setCount();

					// Boxes 8 and 9 carry their own button scripts, which must be refreshed after
					// a purchase.
					if (this.boxitem.index == 8) {
						this.boxitem.transform.GetComponent<DHBoxItem9>().RefreshStatus();
					}
					else if (this.boxitem.index == 9) {
						this.boxitem.transform.GetComponent<DHBoxItem10>().RefreshStatus();
					}
					
					Achievement.Instance.SetItemStatus(this.boxitem.index, Achievement.STATUS_COMPLETED);
					this.close();
				}
				else {
					MusicManager.Instance.PlaySoundButton();
					// The other dialog is given a reference back to this one before this one is
					// hidden.
					this.notenoughdiamond.buyitemconfirm = this;
					this.notenoughdiamond.gameObject.SetActive(true);
					this.gameObject.SetActive(false);
				}
			}
			else if (this.nobutton.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
				this.nobutton.localScale = this.oriScale;

				this.close();
			}


		}
		else if (Input.GetMouseButton(0)) {
			this.worldpos = this.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			this.buttonHoverEffect(this.yesbutton);
			this.buttonHoverEffect(this.nobutton);
		}
	}
}

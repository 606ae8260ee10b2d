using UnityEngine;

/// <summary>
/// The hero page: a locked hero's unlock button opens the unlock confirm, an unlocked hero's upgrade
/// button the upgrade confirm. This page and the shop info stay disabled while a popup is open; the
/// popups' close code gives them back.
/// </summary>
public class DHSlotHeroes : MonoBehaviour
{
	public DHUnlockConfirm unlockconfirm;
	public DHUpgradeConfirm upgradeconfirm;
	public DHShopInfo shopinfo;
	public DHBoxHeroes[] boxheroes;
	public DHSlidingBox slidingBox;

	private Vector3 worldPos;
	private Vector3 buttonZoom = new Vector3(1.1f, 1.1f, 1.1f);
	private Vector3 buttonOri = new Vector3(1f, 1f, 1f);

	private void Awake() {
		this.slidingBox = GetComponent<DHSlidingBox>();
	}

	private void OnEnable() {
		// Given back after a popup, so the row may slide again.
		if (this.slidingBox != null) {
			this.slidingBox.isFreeze = false;
		}
	}

	private void buttonHoverEffect(Transform button) {
		if (button.GetComponent<Collider2D>().OverlapPoint(this.worldPos)) {
			button.localScale = this.buttonZoom;
		}
		else {
			button.localScale = this.buttonOri;
		}
	}

	private void openPopup(Transform button) {
		MusicManager.Instance.PlaySoundButton();
		button.localScale = this.buttonOri;
		this.enabled = false;
		this.shopinfo.enabled = false;
		this.slidingBox.isFreeze = true;
	}

	private void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			this.worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// Only the button a box shows is active, so its collider alone can be hit.
			for (int i = 0; i < this.boxheroes.Length; i++)
			{
				if (this.boxheroes[i].unlockButton.GetComponent<Collider2D>().OverlapPoint(this.worldPos)) {
					this.openPopup(this.boxheroes[i].unlockButton);
					this.unlockconfirm.BoxHeroes = this.boxheroes[i];
					this.unlockconfirm.gameObject.SetActive(true);
					break;
				}
				else if (this.boxheroes[i].upgradeButton.GetComponent<Collider2D>().OverlapPoint(this.worldPos)) {
					this.openPopup(this.boxheroes[i].upgradeButton);
					this.upgradeconfirm.setData(this.boxheroes[i]);
					this.upgradeconfirm.gameObject.SetActive(true);
					break;
				}
			}
		}
		else if (Input.GetMouseButton(0))
		{
			this.worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			for (int i = 0; i < this.boxheroes.Length; i++)
			{
				this.buttonHoverEffect(this.boxheroes[i].unlockButton);
				this.buttonHoverEffect(this.boxheroes[i].upgradeButton);
			}
		}
	}
}

/*
 * Drives a sliding row of shop item boxes. Each frame it works out from the row's x position which
 * five boxes are visible. While the mouse is held it finds the buy button under the pointer among
 * those five and enlarges it. On release it opens the buy dialog for that box and freezes the
 * slider, disabling itself and the shop until the dialog closes.
 */
using UnityEngine;

public class DHSlotItems : MonoBehaviour
{
	public DHBuyItemConfirm buyitemconfirm;
	public Transform ShopUI;
	public Transform[] itemBox;

	private int viewIndex;
	private int vViewIndex;
	private int length;
	private float maxLeft;
	private DHBoxItems[] itemBoxClass;
	private DHShopInfo shopUIClass;
	public DHSlidingBox slidingBox;
	private Vector3 worldPos;
	private int selectedBuy;
	private Vector3 buttonBuyZoom = new Vector3(1.1f, 1.1f, 1.1f);
	private Vector3 buttonBuyOri = new Vector3(1f, 1f, 1f);

	public int SelectedBuy
	{
		get
		{
			return this.selectedBuy;
		}
		set
		{
			this.selectedBuy = value;
		}
	}

	private void Awake()
	{
		this.slidingBox = GetComponent<DHSlidingBox>();
	}



	private void Start () {
		this.length = this.itemBox.Length;

		this.itemBoxClass = new DHBoxItems[this.length];

		for (int i = 0; i < this.length; i++)
		{
			this.itemBoxClass[i] = this.itemBox[i].GetComponent<DHBoxItems>();
		}

		this.shopUIClass = this.ShopUI.GetComponent<DHShopInfo>();

		this.maxLeft = this.slidingBox.maxLeft;

		this.resetBox();
	}

	private void OnEnable() {
		if (this.slidingBox != null) {
			// The row is not reset on re-enable while it is frozen or while the dialog is up, so
			// it stays where the purchase began.
			if (!this.slidingBox.isFreeze && !this.buyitemconfirm.gameObject.activeSelf) {
				this.resetBox();
			}
		}
	}

	private void resetBox() {
		this.slidingBox.TransitionIn();
		this.viewIndex = 0;
		this.vViewIndex = this.viewIndex;
	}

	public DHBoxItems getSelectedBoxItem() {
		return this.itemBoxClass[this.selectedBuy];
	}

	private void Update () {
		if (this.slidingBox.enabled) {
			if (!this.buyitemconfirm.gameObject.activeSelf) {
				this.slidingBox.isFreeze = false;
			}
			// Each box is 3.75 units wide. For example, if x is 7.5 left of maxLeft, ceil(-2)
			// times -1 gives 2, so boxes 2 to 6 are visible.
			this.vViewIndex = Mathf.CeilToInt((this.transform.position.x - this.maxLeft) / 3.75f) * -1;
			if (this.viewIndex != this.vViewIndex) {

				// The index is clamped to 0 through length-5, so the loop below reads five
				// existing boxes; this needs at least five boxes.
				if (this.vViewIndex < 0) {
					this.vViewIndex = 0;
				}
				else if (this.vViewIndex > this.length - 5) {
					this.vViewIndex = this.length - 5;
				}

				this.viewIndex = this.vViewIndex;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			this.worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// -1 means the last held frame was over no buy button.
			if (this.selectedBuy >= 0) {
				MusicManager.Instance.PlaySoundButton();
				this.enabled = false;
				this.shopUIClass.enabled = false;
				this.slidingBox.isFreeze = true;
				this.buyitemconfirm.setData(this.itemBoxClass[this.selectedBuy]);
				this.buyitemconfirm.gameObject.SetActive(true);
				this.itemBoxClass[this.selectedBuy].buyButton.localScale = this.buttonBuyOri;
			}

			this.slidingBox.enabled = true;
		}
		else if (Input.GetMouseButton(0))
		{
			this.worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// The loop runs from right to left, so if buttons overlap the leftmost hit wins.
			this.selectedBuy = -1;

			for (int i = this.viewIndex + 4; i >= this.viewIndex; i--)
			{
				if (this.itemBoxClass[i].buyButton.GetComponent<Renderer>().IsOnPoint(this.worldPos)) {
					this.selectedBuy = i;
					this.itemBoxClass[i].buyButton.localScale = this.buttonBuyZoom;
				}
				else {
					this.itemBoxClass[i].buyButton.localScale = this.buttonBuyOri;
				}
			}
		}
	}
}

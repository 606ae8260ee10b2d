/*
 * Diamond shortage popup that can be opened from three sources: assigning unlockconfirm, slotitem
 * or buyitemconfirm stores that source and copies its price into this popup. Closing plays the
 * button sound, fires the close trigger and restores input for the first stored source only. Yes
 * closes and then opens the diamond page, while No or Escape just closes.
 */
using UnityEngine;

public class DHNotEnoughDiamond : MonoBehaviour 
{
	public Transform buttonYes, buttonNo;
	public DHShopInfo shopinfo;
	public Animator animator;
	public TypogenicText price;
	Vector3 worldpos;
	DHUnlockConfirm _unlockconfirm;
	DHSlotItems _slotitem;
	DHBuyItemConfirm _buyitemconfirm;
	readonly Vector3 oriScale = new Vector3(1,1,1);
	readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);

	public DHUnlockConfirm unlockconfirm
	{
		get{return _unlockconfirm;}
		set
		{
			_unlockconfirm = value;
			price.Text = _unlockconfirm.textprice.Text;
		}
	}

	public DHSlotItems slotitem
	{
		get{return _slotitem;}
		set
		{
			_slotitem = value;
			// The price comes from whichever box item is selected at the moment of assignment and
			// is not refreshed later.
			price.Text = _slotitem.getSelectedBoxItem().price.ToString();
		}
	}	

	public DHBuyItemConfirm buyitemconfirm
	{
		get{return _buyitemconfirm;}
		set
		{
			_buyitemconfirm = value;
			price.Text = _buyitemconfirm.price.Text;
		}
	}
	void buttonHoverEffect(Transform button)
	{
		if(button.GetComponent<Collider2D>().OverlapPoint(worldpos))
		{
			button.localScale = zoomScale;
		}
		else
		{
			button.localScale = oriScale;
		}
	}

	void close()
	{
		MusicManager.Instance.PlaySoundButton();
		animator.SetTrigger("close");
		// Sources are checked in a fixed order, and only the matched one is cleared. With both
		// unlockconfirm and buyitemconfirm set, one close re-enables the hero slot and leaves
		// buyitemconfirm for a later close. With none set, shopinfo stays disabled.
		if(_unlockconfirm != null)
		{
			_unlockconfirm.slotheroes.enabled = true;
			shopinfo.enabled = true;
			_unlockconfirm = null;
		}
		else if(slotitem != null)
		{
			_slotitem.enabled = true;
			shopinfo.enabled = true;
			_slotitem = null;
		}
		else if(_buyitemconfirm != null)
		{
			shopinfo.enabled = true;
			_buyitemconfirm.slotitems.enabled = true;
			_buyitemconfirm = null;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			close();
		}

		if(Input.GetMouseButtonUp(0))
		{
			worldpos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			if(buttonYes.GetComponent<Collider2D>().OverlapPoint(worldpos))
			{
				close();
				shopinfo.setToDiamondPage();
				buttonYes.localScale = oriScale;
			}
			else if(buttonNo.GetComponent<Collider2D>().OverlapPoint(worldpos))
			{
				close();
				buttonNo.localScale = oriScale;
			}
		}
		else if(Input.GetMouseButton(0))
		{
			worldpos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			buttonHoverEffect(buttonYes);
			buttonHoverEffect(buttonNo);
		}
	}
}

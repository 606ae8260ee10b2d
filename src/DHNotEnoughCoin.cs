/*
 * Coin shortage popup. Assigning BoxHeroes copies that box's upgradePrice into the price text.
 * Each frame, Escape or a release over No closes it, and a release over Yes closes it and then
 * switches the shop to the coin page. While the mouse is held, each button zooms only when the
 * pointer is over it, using the Camera on this same object for the conversion.
 */
using UnityEngine;

public class DHNotEnoughCoin : MonoBehaviour 
{
	public Transform buttonYes, buttonNo;
	public DHShopInfo shopinfo;
	public Animator animator;
	public TypogenicText price;
	Vector3 worldpos;
	DHSlotHeroes slotheroes;
	DHBoxHeroes _boxheroes;
	readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	readonly Vector3 oriScale = new Vector3(1,1,1);

	public DHBoxHeroes BoxHeroes
	{
		get{return _boxheroes;}
		set
		{
			_boxheroes = value;
			price.Text = _boxheroes.upgradePrice.ToString();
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

	/// <summary>
	/// Re-enables only the shop info and the DHSlotHeroes on the shop's hero slot; it does not
	/// deactivate this object.
	/// </summary>
	void close()
	{
		MusicManager.Instance.PlaySoundButton();
		animator.SetTrigger("close");
		shopinfo.enabled = true;
		shopinfo.slotHero.GetComponent<DHSlotHeroes>().enabled = true;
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
				shopinfo.setToCoinPage();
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

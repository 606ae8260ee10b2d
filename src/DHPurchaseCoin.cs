/*
 * Disables the shop info and coin slot when enabled. While the mouse is held, the OK collider
 * zooms under the pointer. Releasing over it re-enables both at once, fires the close trigger and
 * resets the button scale so it is not left zoomed.
 */
using UnityEngine;

public class DHPurchaseCoin : MonoBehaviour
{
	public Collider2D buttonok;
	public Camera camera;
	public DHShopInfo shopinfo;
	public DHSlotCoins slotcoins;
	public Animator animator;
	Vector3 worldpos;
	readonly Vector3 oriscale = new Vector3(1,1,1);
	readonly Vector3 zoomscale = new Vector3(1.1f, 1.1f, 1.1f);

	void OnEnable()
	{	
		DisableOther(true);
	}

	void DisableOther(bool disable)
	{
		shopinfo.enabled = !disable;
		slotcoins.enabled = !disable;
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonUp(0))
		{
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(buttonok.OverlapPoint(worldpos))
			{
				DisableOther(false);
				animator.SetTrigger("close");
				buttonok.transform.localScale = oriscale;
			}
		}
		else if(Input.GetMouseButton(0))
		{
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(buttonok.OverlapPoint(worldpos))
			{
				buttonok.transform.localScale = zoomscale;
			}
			else
			{
				buttonok.transform.localScale = oriscale;
			}
		}
	}
}

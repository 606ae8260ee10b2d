/*
 * Blocks the hero shop while this popup is up. Enabling it turns off the shop info, the hero slot
 * and the slot's sliding box, and the public doDisable turns them back on and deactivates this
 * object. Releasing the mouse over OK only fires the close trigger and does not re-enable anything
 * itself.
 */
using UnityEngine;

public class DHBonusHeroesUnlocked : MonoBehaviour
{
	public DHShopInfo shopinfo;
	public DHSlotHeroes slotheroes;
	public Collider2D buttonok;
	public Animator animator;
	public Camera camera;
	Vector3 worldpos;
	readonly Vector3 oriscale = new Vector3(1,1,1);
	readonly Vector3 zoomscale = new Vector3(1.1f, 1.1f, 1.1f);

	void DisableOther(bool isdisable)
	{
		shopinfo.enabled = !isdisable;
		slotheroes.enabled = !isdisable;
		slotheroes.slidingBox.enabled = !isdisable;
	}
	void OnEnable()
	{ 
		DisableOther(true);
	}

	public void doDisable()
	{
		DisableOther(false);
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonUp(0))
		{
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if(buttonok.OverlapPoint(worldpos))
			{
				// Held frames may have left the button zoomed, so its scale is reset before
				// closing.
				buttonok.transform.localScale = oriscale;
				animator.SetTrigger("close");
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

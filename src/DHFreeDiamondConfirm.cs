/*
 * Confirmation dialog for getting free diamonds by watching an ad. While it is enabled, the shop
 * info and diamond slot components are switched off. A mouse release over the yes button starts an
 * ad through DHAds. When the ad reports "Finished", the player gets 50 diamonds, a new cooldown is
 * set, the display is refreshed and a notice is shown. Either button plays the "close" animation.
 * While the mouse is held, the button under the pointer is enlarged.
 */
using UnityEngine;
using UnityEngine.UI;

public class DHFreeDiamondConfirm : MonoBehaviour {

	public DHShopInfo shopinfo;
	public DHSlotDiamonds slotdiamond;
	public Collider2D yesbutton;
	public Collider2D nobutton;
	public Camera camera;
	public Animator animator;
	
	Vector3 worldpos;
	readonly Vector3 oriscale = new Vector3(1, 1, 1);
	readonly Vector3 zoomscale = new Vector3(1.1f, 1.1f, 1.1f);
	
	void DisableOther(bool disable){
		shopinfo.enabled = !disable;
		slotdiamond.enabled = !disable;
	}
	
	void OnEnable(){
		DisableOther(true);
	}
	
	void buttoneffect(Collider2D button){
		// Only the button under the pointer grows to 1.1; the other goes back to normal size.
		if (button.OverlapPoint(worldpos)){
			button.transform.localScale = zoomscale;
		}else{
			button.transform.localScale = oriscale;
		}
	}
	
	void Update(){
		if (Input.GetMouseButtonUp(0)){
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			if (yesbutton.OverlapPoint(worldpos)){
				
				// The shop components are re-enabled only when the ad reports a result, and this
				// happens for any result. The reward is given only for "Finished".
				System.Action<string> adsCallback = delegate (string result){
					DisableOther(false);
					Debug.Log(result);
					if (result.Equals("Finished")){
						GameData.AddDiamond(50);
						GameData.main.SetNewDiamondCooldown();
						shopinfo.setDiamond();
						slotdiamond.purchasenotice.gameObject.SetActive(true);
					}
				};
				
				DHAds.Instance.ShowAds(adsCallback);
				
				animator.SetTrigger("close");
				// The button was enlarged while held, so it is set back to normal size before the
				// dialog closes.
				yesbutton.transform.localScale = oriscale;
			}else if(nobutton.OverlapPoint(worldpos)){
				DisableOther(false);
				animator.SetTrigger("close");
				nobutton.transform.localScale = oriscale;
			}
		}else if(Input.GetMouseButton(0)){
			worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
			buttoneffect(yesbutton);
			buttoneffect(nobutton);
		}
	}
	
}

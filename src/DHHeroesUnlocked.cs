/*
 * Popup shown when a hero is unlocked. Setting UnlockConfirm also sets BoxHeroes, which shows that
 * hero's icon and name. On enable it plays a sound and counts down fixed steps before closing.
 * disableMe reinitialises the box, re-enables the shop, refreshes the diamonds and hides the
 * grandparent object.
 */
using UnityEngine;

public class DHHeroesUnlocked : MonoBehaviour {

	public AudioSource audio;
	public DHSlotHeroes slotheroes;
	public DHShopInfo 	shopinfo;
	public SpriteRenderer	icon;
	public TypogenicText   nama;
	
	public Animator animator;
	
	int counter;
	DHUnlockConfirm _unlockconfirm;
	DHBoxHeroes     _boxheroes;
	
	public DHUnlockConfirm UnlockConfirm{
		get{return _unlockconfirm;}
		set{
			_unlockconfirm = value;
			BoxHeroes = _unlockconfirm.BoxHeroes;
		}
	}
	
	public DHBoxHeroes BoxHeroes{
		get{return _boxheroes;}
		set{
			_boxheroes = value;
			// A null box keeps the previous icon and name on screen.
			if (_boxheroes != null){
				icon.sprite = _boxheroes.transIcon.GetComponent<SpriteRenderer>().sprite;
				nama.Text   = _boxheroes.nama.Text;
			}
		}
	}
	
	void OnEnable(){
		counter = 150;
		audio.Play();
	}
	
	void disableMe(){
		BoxHeroes.InitData();
		slotheroes.enabled = true;
		shopinfo.enabled = true;
		shopinfo.setDiamond();
		transform.parent.parent.gameObject.SetActive(false);
	}
	
	void FixedUpdate(){
		counter--;
		// The counter starts at 150. At the default 0.02 s fixed step, "close" fires after about 3
		// s. It fires only once because the counter then goes below zero.
		if (counter == 0){
			animator.SetTrigger("close");
		}
	}

}

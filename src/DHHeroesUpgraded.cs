/*
 * Popup shown after a hero upgrade. It shows the hero's icon and a level line such as "Level 3".
 * It plays a sound on enable and closes after 150 fixed steps.
 */
using UnityEngine;

public class DHHeroesUpgraded : MonoBehaviour {

	public AudioSource audio;
	public SpriteRenderer	icon;
	public TypogenicText   level;
	
	public  Animator animator;
	
	int counter;
	
	DHUpgradeConfirm _upgradeconfirm;
	
	/// <summary>
	/// This must run before disableMe, which reads the shop and slot components through
	/// _upgradeconfirm.
	/// </summary>
	public void setData(DHUpgradeConfirm upgradeconfirm){
		_upgradeconfirm = upgradeconfirm;
		icon.sprite = upgradeconfirm.boxheroes.transIcon.GetComponent<SpriteRenderer>().sprite;
		level.Text = "Level " + upgradeconfirm.boxheroes.level.ToString();
	}
	
	void OnEnable(){
		counter = 150;
		audio.Play();
	}
	
	void disableMe(){
		_upgradeconfirm.shopinfo.enabled = true;
		_upgradeconfirm.slotheroes.enabled = true;
		transform.parent.parent.gameObject.SetActive(false);
	}
	
	void FixedUpdate(){
		counter--;
		if (counter == 0){
			animator.SetTrigger("close");
		}
	}

}

/*
 * Shows the reward popup for a finished mission. Setting BoxMission fills in the name, the reward
 * and the icon. Enabling the object plays the sound, adds the reward as diamonds and marks the
 * mission rewarded. After 150 physics steps FixedUpdate fires the close trigger, and disableMe
 * then refreshes the mission box, gives input back to the shop and slot, and hides the popup's
 * grandparent.
 */
using UnityEngine;

public class DHAchievementUnlocked : MonoBehaviour
{
	public AudioSource audio;
	public TypogenicText namacontainer;
	public TypogenicText bonuscontainer;
	public SpriteRenderer iconcontainer;

	public DHShopInfo shopinfo;
	public DHSlotHeroes slotheroes;

	public Animator animator;

	private int counter;

	private DHBoxMissions _boxmission;
	public DHBoxMissions BoxMission
	{
		get
		{
			return this._boxmission;
		}
		set
		{
			this._boxmission = value;
			this.namacontainer.Text = this._boxmission.nama;
			this.bonuscontainer.Text = this._boxmission.rewards.ToString();
			this.iconcontainer.sprite = this._boxmission.previewicon;



		}
	} 

	/// <summary>
	/// BoxMission must be assigned before this object is enabled, because this method reads its
	/// rewards and index at once.
	/// </summary>
	private void OnEnable () {
		counter = 150;
		this.audio.Play();

		GameData.AddDiamond(this.BoxMission.rewards);
		Achievement.Instance.SetStatus(this._boxmission.index, Achievement.STATUS_REWARDED);
	}
	
	private void disableMe () {
		this._boxmission.InitData();
		this.slotheroes.enabled = true;
		this.shopinfo.enabled = true;
		this.shopinfo.setDiamond();
		this.transform.parent.parent.gameObject.SetActive(false);
		this.shopinfo.setDiamond();
	}

	private void FixedUpdate () {
		counter--;
		if (counter == 0) {
			this.animator.SetTrigger("close");
		}
	}
}

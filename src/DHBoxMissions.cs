/*
 * Represents one mission box. InitData reads the reward and status from Achievement and shows the
 * locked or unlocked graphic. Update polls the mouse each frame. Pressing on a done box swaps the
 * two graphics to give a pressed look. Releasing swaps them back, and if the release lands on this
 * collider while the popup is hidden, it disables the shop and slot, hands this box to the popup
 * and shows it.
 */
using UnityEngine;

public class DHBoxMissions : MonoBehaviour
{
	public int index;
	public string nama;
	public bool isDone;
	public int rewards;
	public Transform transLocked;
	public Transform transUnLocked;
	public Transform transReward;
	public Sprite previewicon;
	public DHAchievementUnlocked achievementunlocked;

	private Collider2D collider;
	private Vector3 worldpos;

	

	private void Awake() {
		this.collider = this.transform.GetComponent<Collider2D>();
		this.InitData();
	}

	private void Start () {
		// InitData runs in both Awake and Start, so any status change made between the two calls
		// is picked up.
		this.InitData();
	}

	public void InitData() {
		this.rewards = Achievement.Instance.GetRewardValue(this.index);
		// Only a completed mission counts as done here, not a rewarded one.
		this.isDone = Achievement.Instance.GetStatus(this.index) == Achievement.STATUS_COMPLETED;

		this.transReward.GetComponent<TypogenicText>().Text = this.rewards.ToString();
		this.transLocked.gameObject.SetActive(!this.isDone);
		this.transUnLocked.gameObject.SetActive(this.isDone);
	}
	
	private void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			// The release is checked before the press, so in a frame where both happen only the
			// release is handled.
			this.worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			if (this.isDone) {
				this.transLocked.gameObject.SetActive(!this.isDone);
				this.transUnLocked.gameObject.SetActive(this.isDone);
				// The popup holds the shop until it closes; while it shows, no box opens it again.
				if (this.collider.OverlapPoint(this.worldpos) && !this.achievementunlocked.gameObject.activeInHierarchy) {
					this.achievementunlocked.shopinfo.enabled = false;
					this.achievementunlocked.slotheroes.enabled = false;
					// The box is assigned before the popup's grandparent is activated, because the
					// popup's OnEnable reads it.
					this.achievementunlocked.BoxMission = this;
					this.achievementunlocked.transform.parent.parent.gameObject.SetActive(true);
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			this.worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (this.collider.OverlapPoint(this.worldpos)) {
				if (this.isDone) {
					this.transLocked.gameObject.SetActive(this.isDone);
					this.transUnLocked.gameObject.SetActive(!this.isDone);
				}
			}
		}
	}
	
}

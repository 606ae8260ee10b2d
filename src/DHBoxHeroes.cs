using UnityEngine;

/// <summary>
/// One hero's box on the hero page. price (diamonds) unlocks the hero, upgradePrice (coins) raises
/// its level; index points into GameData's hero state.
/// </summary>
public class DHBoxHeroes : MonoBehaviour
{
	public int index;
	public int price;
	public int upgradePrice;
	public int level;
	public Transform transIcon;
	public TypogenicText nama;
	public TypogenicText transLevel;
	public Transform unlockButton;
	public Transform upgradeButton;

	private void Start () {
		this.InitData();
	}

	/// <summary>
	/// Refreshes the box from GameData: a locked hero shows its unlock button, an unlocked one its
	/// level and upgrade button.
	/// </summary>
	public void InitData() {
		this.level = GameData.HeroLevel[this.index];
		this.transLevel.Text = "Level " + this.level.ToString();
		this.unlockButton.gameObject.SetActive(!GameData.HeroUnlocked[this.index]);
		this.upgradeButton.gameObject.SetActive(GameData.HeroUnlocked[this.index]);
	}
}

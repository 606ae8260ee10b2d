using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's hero slots: each summons the hero picked into it at the player's base, then waits
/// its cooldown, which counts down only in battle; its button is interactable while it can summon.
/// </summary>
public class SWUICanvas : MonoBehaviour {
	public SWGameManager gameManager;
	public SWUIMiniMap miniMap;
	public SWTower playerTower;
	public HeroSlot[] heroSlot;
	/// <summary>
	/// The hero prefabs by hero index, as GameData.HeroSlot names them.
	/// </summary>
	public SWHero[] heroes;

	[System.Serializable]
	public class HeroSlot {
		public Selectable heroButton;
		public SpriteRenderer heroBack;
		public SWHero hero;
		public float cooldown;
		public float curCooldown;
	}

	void Start () {
		if(!gameManager)gameManager = GetComponentInParent<SWGameManager>();
		for(int i = 0 ; i < heroSlot.Length ; i++)
			heroSlot[i].hero = GameData.HeroSlot[i] == -1 ? null : heroes[GameData.HeroSlot[i]];
	}

	void FixedUpdate () {
		if(gameManager.gameState == SWGameManager.GameState.Battle) {
			for(int i = 0 ; i < heroSlot.Length ; i++) {
				heroSlot[i].curCooldown = Mathf.MoveTowards(heroSlot[i].curCooldown, 0f, Time.deltaTime);
				heroSlot[i].heroButton.interactable = heroSlot[i].hero && heroSlot[i].curCooldown <= 0;
			}
		}
	}

	/// <summary>
	/// Called by slot i's hero button; does nothing while that slot's cooldown runs.
	/// </summary>
	public void Summon(int i) {
		if(heroSlot[i].curCooldown > 0 || !heroSlot[i].hero) return;
		SWHero hero = Instantiate(heroSlot[i].hero, playerTower.transform.position, Quaternion.identity) as SWHero;
		hero.transform.parent = playerTower.transform.parent;
		hero.gameObject.SetActive(true);
		miniMap.AddMiniMapPoint(hero);
		heroSlot[i].curCooldown = heroSlot[i].cooldown;
	}
}

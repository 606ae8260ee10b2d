using UnityEngine;

/// <summary>
/// Runs one battle round: set up, Ready-Go, battle, pause and the round's end. Every battle script
/// under it finds it as its parent.
/// </summary>
public class SWGameManager : MonoBehaviour {
	/// <summary>
	/// 0 means not set up yet.
	/// </summary>
	public enum GameState { GetRady = 1, Battle, Tutor, Pause, GameOver }
	public GameState gameState;
	public SWStageBackground stageBackground;
	/// <summary>
	/// The number of meteors one strike splits its damage over.
	/// </summary>
	public int jumlahMeteor;

	public SWUIMiniMap miniMap;
	public SWUIReadyGo readyGo;
	public SWUIPause pause;
	public LoadingBar towerBar;
	/// <summary>
	/// The result panel, hidden until the round ends: the result rows and its Continue button.
	/// </summary>
	public GameObject resultPanel;
	/// <summary>
	/// The result rows, hidden until the round ends.
	/// </summary>
	public SWUIStat[] stats;
	/// <summary>
	/// The enemy heroes that died this round.
	/// </summary>
	public int kills;

	private GameState sebelumPause;
	private float battleTime;

	/// <summary>
	/// Puts the towers and heroes already in the scene on the minimap, counts a play and starts the
	/// Ready-Go.
	/// </summary>
	public void SuperInit() {
		TaruhMiniMap(transform);
		GameData.main.PlayCounter++;
		gameState = GameState.GetRady;
		readyGo.StartAnimation();
	}

	void TaruhMiniMap(Transform parent) {
		foreach(Transform child in parent) {
			// AddMiniMapPoint skips a missing tower or hero.
			miniMap.AddMiniMapPoint(child.GetComponent<SWTower>());
			miniMap.AddMiniMapPoint(child.GetComponent<SWHero>());
			TaruhMiniMap(child);
		}
	}

	void Update () {
		// The Ready-Go clip hides its object at its end; the battle runs from then on.
		if(gameState == GameState.GetRady && !readyGo.gameObject.activeSelf)
			gameState = GameState.Battle;
		if(gameState == GameState.Battle)
			battleTime += Time.deltaTime;
	}

	/// <summary>
	/// lost is the fraction of health the player's tower has lost.
	/// </summary>
	public void TowerHurt(float lost) {
		towerBar.Set(1f - lost, 1f);
	}

	/// <summary>
	/// Ends the round once, won when the enemy tower fell: the result rows show the kills, the
	/// battle's length and the coins earned, which are paid.
	/// </summary>
	public void MenujuKehancuran(bool won) {
		if(gameState == GameState.GameOver) return;
		gameState = GameState.GameOver;
		if(won) {
			if(GameData.SelectedStage > GameData.SilverKey) {
				GameData.SilverKey = GameData.SelectedStage;
				GameData.IsNewSilverKey = true;
			}
			Achievement.Instance.ClearedStageCounter++;
			GameData.IsTutorial = false;
		}
		int coins = 0;
		for(int i = 0 ; i < stats.Length ; i++)
			if(stats[i].isHero)
				coins += stats[i].priceOnly ? stats[i].price : kills * stats[i].price;
		GameData.Coin += coins;
		resultPanel.SetActive(true);
		for(int i = 0 ; i < stats.Length ; i++) {
			// The rows read time in frames at 60 per second.
			stats[i].value = stats[i].isHero && !stats[i].priceOnly ? kills : stats[i].isTime ? (int)(battleTime * 60f) : coins;
			stats[i].gameObject.SetActive(true);
			stats[i].BeginCount();
		}
	}

	/// <summary>
	/// Called by the pause button; it does nothing while the pause panel still shows.
	/// </summary>
	void Pause() {
		if(gameState == GameState.Pause || gameState == GameState.GameOver || pause.gameObject.activeSelf) return;
		sebelumPause = gameState;
		gameState = GameState.Pause;
		pause.Panggil();
	}

	/// <summary>
	/// Called by the pause panel's continue button; the hide clip hides the panel at its end.
	/// </summary>
	void Resume() {
		if(gameState != GameState.Pause) return;
		gameState = sebelumPause;
		pause.animasi.PlayQueued("HidePause");
	}

	/// <summary>
	/// Called by the pause panel's give-up button and the result's continue button.
	/// </summary>
	void BackToMap() {
		Camera.main.GetComponent<TransitionHandler>().FadeIn(TransitionHandler.GameState.GS_SHOP_MISSION);
	}
}

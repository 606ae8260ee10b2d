// The shop screen (jobs 9-15), built in code as the scene joins it: five pages, the popups over
// them, and taps driven through the host loop.
using UnityEngine;
using Xunit;

public class ShopTests {

	// Confirm popups keep yes/no on row 3, notices and not-enough popups on row 2, page buttons on
	// row -1.5, tabs on row -3.6, the top bar on row 4.5.
	static readonly Vector3 Yes = new Vector3(-1.5f, 3f, 0f), No = new Vector3(1.5f, 3f, 0f);
	static readonly Vector3 Yes2 = new Vector3(-1.5f, 2f, 0f), No2 = new Vector3(1.5f, 2f, 0f), Ok = new Vector3(0f, 2f, 0f);
	static readonly Vector3 TabItem = new Vector3(-4.5f, -3.6f, 0f), TabMission = new Vector3(-3f, -3.6f, 0f);
	static readonly Vector3 BarCoin = new Vector3(1f, 4.5f, 0f), BarDiamond = new Vector3(3f, 4.5f, 0f);
	static readonly Vector3 Back = new Vector3(-7.5f, 4.5f, 0f), Next = new Vector3(7.5f, 4.5f, 0f);
	static readonly Vector3 FreeBox = new Vector3(-6f, -1.5f, 0f), Pack = new Vector3(-2f, -1.5f, 0f);

	Camera cam;
	Transform root;
	DHShopInfo info;
	DHSlotHeroes heroes;
	DHBoxHeroes[] hero = new DHBoxHeroes[2];
	DHSlotItems items;
	DHBoxItems[] item = new DHBoxItems[10];
	DHBoxItem9 tier9;
	DHBoxItem10 tier10;
	DHSlotMission missions;
	DHBoxMissions mission;
	DHSlotCoins coins;
	DHFreeCoinBox freeCoin;
	DHBoxCoins coinPack;
	DHSlotDiamonds diamonds;
	DHFreeDiamondBox freeDiamond;
	DHRatingConfirm rating;
	DHUnlockConfirm unlock;
	DHUpgradeConfirm upgrade;
	DHBuyItemConfirm buy;
	DHNotEnoughDiamond noDiamond;
	DHNotEnoughCoin noCoin;
	DHHeroesUnlocked unlocked;
	DHHeroesUpgraded upgraded;
	DHAchievementUnlocked achieved;
	DHPurchaseCoin coinNotice;
	DHPurchaseDiamond diamondNotice;
	DHFreeDiamondConfirm adConfirm;

	public ShopTests() {
		cam = Scene.New();
		root = new GameObject("Shop").transform;
		root.gameObject.SetActive(false);
		info = Scene.Add<DHShopInfo>("ShopUI", root);
		info.transCoin = Text("coin");
		info.transDiamond = Text("diamond");
		info.transGoldKey = Text("gold");
		info.transSilverKey = Text("silver");
		info.glowcoin = Child("glowcoin", root);
		info.glowdiamond = Child("glowdiamond", root);
		info.buttonHero = Scene.Button("tabHero", -6f, -3.81f, root);
		info.buttonItem = Scene.Button("tabItem", -4.5f, -3.81f, root);
		info.buttonMission = Scene.Button("tabMission", -3f, -3.81f, root);
		info.buttonCoin = Scene.Button("barCoin", BarCoin.x, BarCoin.y, root);
		info.buttonDiamond = Scene.Button("barDiamond", BarDiamond.x, BarDiamond.y, root);
		info.buttonBack = Scene.Button("back", Back.x, Back.y, root);
		info.buttonNext = Scene.Button("next", Next.x, Next.y, root);

		rating = Popup<DHRatingConfirm>("Rating", Yes, No);
		info.ratingconfirm = rating;
		rating.yesbutton = yesB; rating.nobutton = noB; rating.animator = Anim(rating); rating.shopinfo = info;

		noDiamond = Popup<DHNotEnoughDiamond>("NotEnoughDiamond", Yes2, No2);
		noDiamond.buttonYes = yesB; noDiamond.buttonNo = noB; noDiamond.shopinfo = info; noDiamond.animator = Anim(noDiamond); noDiamond.price = Text("ndPrice").GetComponent<TypogenicText>();
		noCoin = Popup<DHNotEnoughCoin>("NotEnoughCoin", Yes2, No2);
		noCoin.buttonYes = yesB; noCoin.buttonNo = noB; noCoin.shopinfo = info; noCoin.animator = Anim(noCoin); noCoin.price = Text("ncPrice").GetComponent<TypogenicText>();
		unlocked = Nested<DHHeroesUnlocked>("HeroesUnlocked");
		unlocked.audio = unlocked.GetComponent<AudioSource>(); unlocked.shopinfo = info; unlocked.icon = unlocked.GetComponent<SpriteRenderer>(); unlocked.nama = TextOf("unName"); unlocked.animator = Anim(unlocked);
		upgraded = Nested<DHHeroesUpgraded>("HeroesUpgraded");
		upgraded.audio = upgraded.GetComponent<AudioSource>(); upgraded.icon = upgraded.GetComponent<SpriteRenderer>(); upgraded.level = TextOf("upLevel"); upgraded.animator = Anim(upgraded);
		achieved = Nested<DHAchievementUnlocked>("AchievementUnlocked");
		achieved.audio = achieved.GetComponent<AudioSource>(); achieved.iconcontainer = achieved.GetComponent<SpriteRenderer>(); achieved.namacontainer = TextOf("acName"); achieved.bonuscontainer = TextOf("acBonus"); achieved.shopinfo = info; achieved.animator = Anim(achieved);

		// Hero page: hero 0 unlocked at x -4, hero 1 locked at x 0; unlock for 50 diamonds, upgrade for 200 coins.
		heroes = Page<DHSlotHeroes>("Heroes", 0f, true);
		info.slotHero = heroes.transform;
		for (int i = 0; i < 2; i++) {
			hero[i] = Child("Hero " + i, heroes.transform).AddComponent<DHBoxHeroes>();
			hero[i].index = i; hero[i].price = 50; hero[i].upgradePrice = 200;
			hero[i].transIcon = Scene.Add<SpriteRenderer>("icon", hero[i].transform).transform;
			hero[i].nama = TextOf("name", hero[i].transform); hero[i].nama.Text = "Hero " + i;
			hero[i].transLevel = TextOf("level", hero[i].transform);
			hero[i].unlockButton = Scene.Button("unlock", -4f + 4f * i, -1.5f, hero[i].transform);
			hero[i].upgradeButton = Scene.Button("upgrade", -4f + 4f * i, -1.5f, hero[i].transform);
		}
		heroes.boxheroes = hero; heroes.shopinfo = info;
		unlocked.slotheroes = heroes; achieved.slotheroes = heroes;
		unlock = Popup<DHUnlockConfirm>("UnlockConfirm", Yes, No);
		unlock.yesbutton = yesB; unlock.nobutton = noB; unlock.textprice = TextOf("uPrice"); unlock.animator = Anim(unlock);
		unlock.shopinfo = info; unlock.slotheroes = heroes; unlock.heroesunlocked = unlocked; unlock.notenoughdiamond = noDiamond;
		upgrade = Popup<DHUpgradeConfirm>("UpgradeConfirm", Yes, No);
		upgrade.yesbutton = yesB; upgrade.nobutton = noB; upgrade.textprice = TextOf("gPrice"); upgrade.animator = Anim(upgrade);
		upgrade.shopinfo = info; upgrade.slotheroes = heroes; upgrade.heroesupgraded = upgraded; upgrade.notenoughcoin = noCoin;
		heroes.unlockconfirm = unlock; heroes.upgradeconfirm = upgrade;

		// Item page: ten boxes 3.75 apart from x -7.5; 8 and 9 are the two tiers.
		items = Page<DHSlotItems>("Items", -18.75f, false);
		info.slotItem = items.transform;
		items.ShopUI = info.transform;
		items.itemBox = new Transform[10];
		for (int i = 0; i < 10; i++) {
			item[i] = Scene.Add<SpriteRenderer>("Item " + i, items.transform).gameObject.AddComponent<DHBoxItems>();
			item[i].index = i; item[i].icon = item[i].GetComponent<SpriteRenderer>();
			item[i].transPrice = Text("price", item[i].transform); item[i].transCount = Text("count", item[i].transform);
			item[i].buyButton = Scene.Button("buy", -7.5f + 3.75f * i, -1.5f, item[i].transform);
			items.itemBox[i] = item[i].transform;
		}
		tier9 = item[8].gameObject.AddComponent<DHBoxItem9>();
		tier10 = item[9].gameObject.AddComponent<DHBoxItem10>();
		tier9.buybutton = item[8].buyButton; tier9.purchasedbutton = Child("purchased", item[8].transform).transform; tier9.boxitem10 = tier10;
		tier10.buybutton = item[9].buyButton; tier10.purchasedbutton = Child("purchased", item[9].transform).transform; tier10.notavailablebutton = Child("na", item[9].transform).transform;
		buy = Popup<DHBuyItemConfirm>("BuyItemConfirm", Yes, No);
		buy.yesbutton = yesB; buy.nobutton = noB; buy.price = TextOf("bPrice"); buy.icon = Scene.Add<SpriteRenderer>("bIcon", buy.transform);
		buy.animator = Anim(buy); buy.shopinfo = info; buy.slotitems = items; buy.notenoughdiamond = noDiamond;
		items.buyitemconfirm = buy;

		// Mission page: mission 0 (buy item 0) at (-4, 0).
		missions = Page<DHSlotMission>("Missions", 0f, false);
		info.slotMission = missions.transform;
		mission = Scene.Button("Mission 0", -4f, 0f, missions.transform).gameObject.AddComponent<DHBoxMissions>();
		mission.nama = "Buy item"; mission.previewicon = new Sprite(1f, 1f); mission.achievementunlocked = achieved;
		mission.transLocked = Child("locked", mission.transform).transform; mission.transUnLocked = Child("unlocked", mission.transform).transform;
		mission.transReward = Text("reward", mission.transform);
		missions.boxmissions = new[] { mission };

		// Coin and diamond pages: a free box at x -6, pack 0 at x -2; swipes switch between them.
		coins = Page<DHSlotCoins>("Coins", 0f, false);
		info.slotCoin = coins.transform;
		coins.coinbonus = 100; coins.shopinfo = info;
		DHBoxCoins freeCoinBox = CoinBox("Free", -1, FreeBox.x);
		freeCoin = freeCoinBox.gameObject.AddComponent<DHFreeCoinBox>();
		freeCoin.slotcoin = coins; freeCoin.boxcoin = freeCoinBox; freeCoin.buttontext = TextOf("text", freeCoin.transform);
		freeCoin.mycollider = freeCoinBox.buttonbuy.GetComponent<Collider2D>(); freeCoin.glowbackground = Child("glow", freeCoin.transform);
		coinPack = CoinBox("Pack 0", 0, Pack.x);
		coins.freecoinbox = freeCoin; coins.boxcoins = new[] { coinPack };
		coinNotice = Popup<DHPurchaseCoin>("PurchaseCoin", Ok, No2);
		coinNotice.buttonok = yesB.GetComponent<Collider2D>(); coinNotice.camera = coinNotice.GetComponent<Camera>(); coinNotice.shopinfo = info; coinNotice.slotcoins = coins; coinNotice.animator = Anim(coinNotice);
		coins.purchasenotice = coinNotice;
		Market(coins.gameObject, 0);

		diamonds = Page<DHSlotDiamonds>("Diamonds", 0f, false);
		info.slotDiamond = diamonds.transform;
		diamonds.shopinfo = info;
		freeDiamond = Scene.Button("Free", FreeBox.x, FreeBox.y, diamonds.transform).gameObject.AddComponent<DHFreeDiamondBox>();
		freeDiamond.buttontext = TextOf("text", freeDiamond.transform); freeDiamond.mycollider = freeDiamond.GetComponent<Collider2D>(); freeDiamond.glowbackground = Child("glow", freeDiamond.transform);
		DHBoxDiamonds diamondPack = Child("Pack 0", diamonds.transform).AddComponent<DHBoxDiamonds>();
		diamondPack.valueobject = TextOf("value", diamondPack.transform); diamondPack.priceobject = TextOf("price", diamondPack.transform);
		diamondPack.buttonbuy = Scene.Button("buy", Pack.x, Pack.y, diamondPack.transform);
		diamonds.freediamondbox = freeDiamond; diamonds.boxdiamonds = new[] { diamondPack };
		diamondNotice = Popup<DHPurchaseDiamond>("PurchaseDiamond", Ok, No2);
		diamondNotice.buttonok = yesB.GetComponent<Collider2D>(); diamondNotice.camera = diamondNotice.GetComponent<Camera>(); diamondNotice.shopinfo = info; diamondNotice.slotdiamonds = diamonds; diamondNotice.animator = Anim(diamondNotice);
		diamonds.purchasenotice = diamondNotice;
		adConfirm = Popup<DHFreeDiamondConfirm>("FreeDiamondConfirm", Yes, No);
		adConfirm.yesbutton = yesB.GetComponent<Collider2D>(); adConfirm.nobutton = noB.GetComponent<Collider2D>(); adConfirm.camera = adConfirm.GetComponent<Camera>();
		adConfirm.shopinfo = info; adConfirm.slotdiamond = diamonds; adConfirm.animator = Anim(adConfirm);
		diamonds.freediamondconfirm = adConfirm;
		Market(diamonds.gameObject, 1);

		Camera.main = cam;
		root.gameObject.SetActive(true);
	}

	// The yes (or ok) and no buttons of the popup made last.
	Transform yesB, noB;

	GameObject Child(string name, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	Transform Text(string name, Transform parent = null) {
		return Scene.Text(name, parent ?? root).transform;
	}

	TypogenicText TextOf(string name, Transform parent = null) {
		return Scene.Text(name, parent ?? root);
	}

	static Animator Anim(Component c) {
		return c.GetComponent<Animator>();
	}

	/// <summary>
	/// A hidden popup with its own camera and animator, and two buttons.
	/// </summary>
	T Popup<T>(string name, Vector3 yes, Vector3 no) where T : Component {
		GameObject go = Child(name, root);
		go.SetActive(false);
		go.AddComponent<Camera>();
		go.AddComponent<Animator>();
		yesB = Scene.Button("yes", yes.x, yes.y, go.transform);
		noB = Scene.Button("no", no.x, no.y, go.transform);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A popup whose script sits two levels under the hidden root it shows and hides.
	/// </summary>
	T Nested<T>(string name) where T : Component {
		GameObject top = Child(name, root);
		top.SetActive(false);
		GameObject leaf = Child("leaf", Child("mid", top.transform).transform);
		leaf.AddComponent<Animator>();
		leaf.AddComponent<AudioSource>();
		leaf.AddComponent<SpriteRenderer>();
		return leaf.AddComponent<T>();
	}

	T Page<T>(string name, float maxLeft, bool shown) where T : Component {
		GameObject go = Child(name, root);
		go.SetActive(shown);
		go.AddComponent<DHSlidingBox>().maxLeft = maxLeft;
		return go.AddComponent<T>();
	}

	DHBoxCoins CoinBox(string name, int index, float x) {
		DHBoxCoins box = Child(name, coins.transform).AddComponent<DHBoxCoins>();
		box.index = index;
		box.valueobject = TextOf("value", box.transform); box.priceobject = TextOf("price", box.transform);
		box.buttonbuy = Scene.Button("buy", x, FreeBox.y, box.transform);
		return box;
	}

	void Market(GameObject page, int index) {
		DHMarketMove move = page.AddComponent<DHMarketMove>();
		move.index = index;
		move.shopUI = info.transform;
	}

	static string Shown(Transform text) {
		return text.GetComponent<TypogenicText>().Text;
	}

	static GameObject Top(Component popup) {
		return popup.transform.parent.parent.gameObject;
	}

	static void Swipe(float fromX, float toX) {
		Engine.Press(new Vector3(fromX, 0f, 0f));
		Engine.Drag(new Vector3((fromX + toX) / 2f, 0f, 0f));
		Engine.Drag(new Vector3(toX, 0f, 0f));
		Engine.Release();
	}

	[Fact]
	public void PagesBalancesGlowsSwipeFadesAndOffCameraBoxes() {
		GameData.Coin = 120; GameData.Diamond = 35; GameData.GoldKey = 2; GameData.SilverKey = 3;
		GameData.main.SetNewCoinCooldown();
		Camera second = Scene.Add<Camera>("Second Camera");
		Transform far = Scene.Button("far box", 20f, 0f);
		second.gameObject.AddComponent<DHShopSecondCamera>().box = new[] { far };
		Camera.main = cam;
		Engine.Frame();
		Assert.Equal(new[] { "120", "35", "2", "3" }, new[] { Shown(info.transCoin), Shown(info.transDiamond), Shown(info.transGoldKey), Shown(info.transSilverKey) });
		Assert.False(info.glowcoin.activeSelf);
		Assert.True(info.glowdiamond.activeSelf);
		Assert.False(far.gameObject.activeSelf);
		second.transform.position = new Vector3(20f, 0f, 0f);
		Engine.Frame();
		Assert.True(far.gameObject.activeSelf);

		Assert.True(heroes.gameObject.activeSelf);
		Engine.Tap(TabItem);
		Assert.True(items.gameObject.activeSelf);
		Assert.False(heroes.gameObject.activeSelf);
		Engine.Tap(TabMission);
		Assert.True(missions.gameObject.activeSelf);
		Engine.Tap(BarCoin);
		Assert.True(coins.gameObject.activeSelf);
		Assert.False(missions.gameObject.activeSelf);
		Swipe(0f, -2f);
		Assert.True(diamonds.gameObject.activeSelf);
		Assert.False(coins.gameObject.activeSelf);
		Swipe(0f, 2f);
		Assert.True(coins.gameObject.activeSelf);

		Engine.Tap(Next);
		Assert.Equal(3, Scene.Faded());
		Engine.Tap(Back);
		Assert.Equal(6, Scene.Faded());
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(12, true)]
	[InlineData(5, false)]
	public void RatingPromptOnSecondPlayAndEveryTenthAfter(int plays, bool asked) {
		GameData.main.PlayCounter = plays;
		Engine.Frame();
		Assert.Equal(asked, rating.gameObject.activeSelf);
		Assert.Equal(!asked, info.enabled);
		if (asked) {
			Engine.Tap(Yes);
			Assert.True(GameData.main.IsBeenRate);
			Assert.NotNull(Application.openedURL);
			Assert.Contains("close", rating.animator.triggers);
			Assert.True(info.enabled);
		}
	}

	[Fact]
	public void UnlockHeroWithDiamonds() {
		GameData.Diamond = 60;
		Engine.Frame();
		Engine.Tap(hero[1].unlockButton.position);
		Assert.True(unlock.gameObject.activeSelf);
		Assert.Equal("50", unlock.textprice.Text);
		Assert.False(info.enabled || heroes.enabled);
		Engine.Tap(Yes);
		Assert.Equal(10, GameData.Diamond);
		Assert.True(GameData.HeroUnlocked[1]);
		Assert.False(unlock.gameObject.activeSelf);
		Assert.True(Top(unlocked).activeSelf);
		Assert.Equal("Hero 1", unlocked.nama.Text);
		Assert.Equal("10", Shown(info.transDiamond));
		unlocked.gameObject.SendMessage("disableMe");
		Assert.False(Top(unlocked).activeSelf);
		Assert.True(info.enabled && heroes.enabled);
		Assert.True(hero[1].upgradeButton.gameObject.activeSelf);
		Assert.False(hero[1].unlockButton.gameObject.activeSelf);
	}

	[Fact]
	public void ShortOfDiamondsToUnlockOrBuyShowsTheNotice() {
		GameData.Diamond = 3;
		Engine.Frame();
		Engine.Tap(hero[1].unlockButton.position);
		Engine.Tap(Yes);
		Assert.True(noDiamond.gameObject.activeSelf);
		Assert.False(unlock.gameObject.activeSelf);
		Assert.Equal("50", noDiamond.price.Text);
		Assert.False(GameData.HeroUnlocked[1]);
		Engine.Tap(Yes2);
		Assert.True(diamonds.gameObject.activeSelf);
		Assert.True(info.enabled && heroes.enabled);
		noDiamond.gameObject.SetActive(false);

		Engine.Tap(TabItem);
		Engine.Tap(item[0].buyButton.position);
		Engine.Tap(Yes);
		Assert.True(noDiamond.gameObject.activeSelf);
		Assert.Equal("5", noDiamond.price.Text);
		Assert.Equal(0, GameData.MyItemsQuantity[0]);
		Engine.Tap(No2);
		Assert.True(info.enabled && items.enabled);
		Assert.Equal(3, GameData.Diamond);
	}

	[Fact]
	public void UpgradeHeroWithCoins() {
		GameData.Coin = 500;
		Engine.Frame();
		Engine.Tap(hero[0].upgradeButton.position);
		Assert.True(upgrade.gameObject.activeSelf);
		Assert.Equal("200", upgrade.textprice.Text);
		Engine.Tap(Yes);
		Assert.Equal(300, GameData.Coin);
		Assert.Equal(2, GameData.HeroLevel[0]);
		Assert.True(Top(upgraded).activeSelf);
		Assert.Equal("Level 2", upgraded.level.Text);
		Assert.Equal("Level 2", hero[0].transLevel.Text);
		Assert.Equal("300", Shown(info.transCoin));
		upgraded.gameObject.SendMessage("disableMe");
		Assert.False(Top(upgraded).activeSelf);
		Assert.True(info.enabled && heroes.enabled);
	}

	[Fact]
	public void ShortOfCoinsToUpgradeShowsTheNotice() {
		GameData.Coin = 100;
		Engine.Frame();
		Engine.Tap(hero[0].upgradeButton.position);
		Engine.Tap(Yes);
		Assert.True(noCoin.gameObject.activeSelf);
		Assert.Equal("200", noCoin.price.Text);
		Assert.Equal(100, GameData.Coin);
		Assert.Equal(1, GameData.HeroLevel[0]);
		Engine.Tap(No2);
		Assert.Contains("close", noCoin.animator.triggers);
		Assert.True(info.enabled && heroes.enabled);
	}

	void BuyItem(int index) {
		Engine.Tap(item[index].buyButton.position);
		Assert.True(buy.gameObject.activeSelf);
		Assert.Equal(GameData.ItemsData[index].diamond.ToString(), buy.price.Text);
		Engine.Tap(Yes);
		Assert.Contains("close", buy.animator.triggers);
		buy.gameObject.SetActive(false);
		Engine.Frame();
	}

	[Fact]
	public void BuyItemsAndBothTiersWithDiamonds() {
		GameData.Diamond = 200;
		Engine.Frame();
		Engine.Tap(TabItem);
		Assert.True(tier10.notavailablebutton.gameObject.activeSelf);
		BuyItem(0);
		Assert.Equal(195, GameData.Diamond);
		Assert.Equal("1", Shown(item[0].transCount));
		Assert.Equal(Achievement.STATUS_COMPLETED, Achievement.Instance.GetStatus(0));
		Assert.True(info.enabled && items.enabled);

		Swipe(0f, -20f);
		Assert.Equal(-18.75f, items.transform.position.x, 3);
		BuyItem(8);
		Assert.Equal(145, GameData.Diamond);
		Assert.True(tier9.purchasedbutton.gameObject.activeSelf);
		Assert.True(tier10.buybutton.gameObject.activeSelf);
		BuyItem(9);
		Assert.Equal(45, GameData.Diamond);
		Assert.True(tier10.purchasedbutton.gameObject.activeSelf);
		Assert.Equal("45", Shown(info.transDiamond));
	}

	[Fact]
	public void CompletedMissionRewardIsClaimedOnce() {
		Achievement.Instance.SetItemStatus(0, Achievement.STATUS_COMPLETED);
		Engine.Frame();
		Engine.Tap(TabMission);
		Assert.True(mission.transUnLocked.gameObject.activeSelf);
		Assert.Equal("2", Shown(mission.transReward));
		Engine.Tap(mission.transform.position);
		Assert.True(Top(achieved).activeSelf);
		Assert.Equal("Buy item", achieved.namacontainer.Text);
		Assert.Equal(2, GameData.Diamond);
		Assert.Equal(Achievement.STATUS_REWARDED, Achievement.Instance.GetStatus(0));
		achieved.gameObject.SendMessage("disableMe");
		Assert.False(Top(achieved).activeSelf);
		Assert.True(mission.transLocked.gameObject.activeSelf);
		Engine.Tap(mission.transform.position);
		Assert.False(Top(achieved).activeSelf);
		Assert.Equal(2, GameData.Diamond);
	}

	[Fact]
	public void FreeCoinsAndAPaidCoinPack() {
		Engine.Frame();
		Engine.Tap(BarCoin);
		Engine.Frame();
		Assert.Equal("Get", freeCoin.buttontext.Text);
		Assert.Equal("100", freeCoin.boxcoin.valueobject.Text);
		Assert.Equal("1000", coinPack.valueobject.Text);
		Engine.Tap(FreeBox);
		Assert.Equal(100, GameData.Coin);
		Assert.True(GameData.main.GetCoinCooldown().Minutes > 0);
		Assert.True(coinNotice.gameObject.activeSelf);
		Assert.False(info.enabled || coins.enabled);
		Engine.Tap(Ok);
		Assert.True(info.enabled && coins.enabled);
		coinNotice.gameObject.SetActive(false);

		BillingService.PayNextPurchase();
		Engine.Tap(Pack);
		Assert.Equal(1100, GameData.Coin);
		Assert.Equal("1100", Shown(info.transCoin));
		Assert.True(coinNotice.gameObject.activeSelf);
		Assert.True(coins.gameObject.activeSelf);
	}

	[Fact]
	public void FreeBoxStillCoolingDownGivesNothing() {
		GameData.main.SetNewCoinCooldown();
		Engine.Frame();
		Engine.Tap(BarCoin);
		Engine.Frame();
		Assert.Equal("29:59", freeCoin.buttontext.Text);
		Assert.False(freeCoin.glowbackground.activeSelf);
		Engine.Tap(FreeBox);
		Assert.Equal(0, GameData.Coin);
		Assert.False(coinNotice.gameObject.activeSelf);
	}

	[Fact]
	public void FreeDiamondsForAnAdAndAPaidDiamondPack() {
		Engine.Frame();
		Engine.Tap(BarDiamond);
		Engine.Frame();
		Assert.Equal("Get", freeDiamond.buttontext.Text);
		Engine.Tap(FreeBox);
		Assert.True(adConfirm.gameObject.activeSelf);
		Assert.False(info.enabled || diamonds.enabled);
		Engine.Tap(Yes);
		Assert.Equal(50, GameData.Diamond);
		Assert.True(GameData.main.GetDiamondCooldown().Minutes > 0);
		Assert.True(diamondNotice.gameObject.activeSelf);
		Assert.Equal("50", Shown(info.transDiamond));
		Engine.Tap(Ok);
		Assert.True(info.enabled && diamonds.enabled);
		diamondNotice.gameObject.SetActive(false);
		adConfirm.gameObject.SetActive(false);

		BillingService.PayNextPurchase();
		Engine.Tap(Pack);
		Assert.Equal(100, GameData.Diamond);
		Assert.True(diamondNotice.gameObject.activeSelf);
	}

	[Fact]
	public void PackLeftUnpaidChangesNothing() {
		Engine.Frame();
		Engine.Tap(BarCoin);
		Engine.Tap(Pack);
		Engine.Tap(BarDiamond);
		Engine.Tap(Pack);
		Assert.Equal(0, GameData.Coin);
		Assert.Equal(0, GameData.Diamond);
		Assert.False(coinNotice.gameObject.activeSelf || diamondNotice.gameObject.activeSelf);
		Assert.True(info.enabled);
	}
}

// The shop: its five pages and popups built in code as the scene joins them.
using UnityEngine;
using Xunit;

/// <summary>
/// Builds the whole shop screen in code under one root, wires every field its scripts read, then
/// drives it with taps and swipes through Engine and checks GameData, the shown texts and which
/// objects are active. xUnit makes a new instance for each test, so the constructor runs before
/// every test and starts from Scene.New with a fresh scene and fresh game data. Popup records the
/// buttons it makes in yesB and noB, and the constructor copies them right after each Popup call,
/// before the next call overwrites them. Tap and Swipe press world points, so each point constant
/// must match where the constructor placed the button it means to hit.
/// </summary>
public class ShopTests {

	// Rows: confirm popups 3, notices 2, page buttons -1.5, tabs -3.6, top bar 4.5.
	static readonly Vector3 Yes = new Vector3(-1.5f, 3f), No = new Vector3(1.5f, 3f);
	/// <summary>
	/// The notice popups use a lower row than the confirms, so Yes2, No2 and Ok never share a point
	/// with Yes or No.
	/// </summary>
	static readonly Vector3 Yes2 = new Vector3(-1.5f, 2f), No2 = new Vector3(1.5f, 2f), Ok = new Vector3(0f, 2f);
	/// <summary>
	/// The tab buttons are built at y -3.81, but their 1x1 colliders reach half a unit each way, so
	/// a tap at y -3.6 still lands on them.
	/// </summary>
	static readonly Vector3 TabItem = new Vector3(-4.5f, -3.6f), TabMission = new Vector3(-3f, -3.6f);
	static readonly Vector3 BarCoin = new Vector3(1f, 4.5f), BarDiamond = new Vector3(3f, 4.5f);
	static readonly Vector3 Back = new Vector3(-7.5f, 4.5f), Next = new Vector3(7.5f, 4.5f);
	/// <summary>
	/// The coin and diamond pages both put their free box at FreeBox and pack 0's buy button at
	/// Pack, so which box a tap reaches depends on which page is active.
	/// </summary>
	static readonly Vector3 FreeBox = new Vector3(-6f, -1.5f), Pack = new Vector3(-2f, -1.5f);

	/// <summary>
	/// Parent of every shop object; B, Text and TextOf fall back to it when given no parent.
	/// </summary>
	Transform root;
	DHShopInfo info;
	DHSlotHeroes heroes;
	/// <summary>
	/// The array is handed whole to heroes.boxheroes, so slot i is the page's box i.
	/// </summary>
	DHBoxHeroes[] hero = new DHBoxHeroes[2];
	DHSlotItems items;
	/// <summary>
	/// Ten boxes; item[8] and item[9] also carry the two tier scripts.
	/// </summary>
	DHBoxItems[] item = new DHBoxItems[10];
	DHBoxItem9 tier9;
	DHBoxItem10 tier10;
	DHSlotMission missions;
	DHBoxMissions mission, mission1;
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

	/// <summary>
	/// Order matters: objects that later wiring points to, such as the shop info, the not-enough
	/// notices and the result popups, are made before the pages and confirms that reference them.
	/// </summary>
	public ShopTests() {
		Scene.New();
		root = new GameObject("Shop").transform;
		// Kept inactive while being built, so nothing under it is active until every field is
		// wired.
		root.gameObject.SetActive(false);
		info = Scene.Add<DHShopInfo>("ShopUI", root);
		// The balance labels are stored as plain Transforms; the tests read them back through
		// Shown.
		info.transCoin = Text("coin");
		info.transDiamond = Text("diamond");
		info.transGoldKey = Text("gold");
		info.transSilverKey = Text("silver");
		info.glowcoin = Child("glowcoin", root);
		info.glowdiamond = Child("glowdiamond", root);
		// Only the hero tab has no point constant, because the tests never tap it.
		info.buttonHero = Scene.Button("tabHero", -6f, -3.81f, root);
		info.buttonItem = Scene.Button("tabItem", -4.5f, -3.81f, root);
		info.buttonMission = Scene.Button("tabMission", -3f, -3.81f, root);
		info.buttonCoin = B("barCoin", BarCoin);
		info.buttonDiamond = B("barDiamond", BarDiamond);
		info.buttonBack = B("back", Back);
		info.buttonNext = B("next", Next);

		rating = Popup<DHRatingConfirm>("Rating", Yes, No);
		info.ratingconfirm = rating;
		// yesB and noB still hold the two buttons the Popup call above just made.
		rating.yesbutton = yesB; rating.nobutton = noB;

		noDiamond = Popup<DHNotEnoughDiamond>("NotEnoughDiamond", Yes2, No2);
		noDiamond.buttonYes = yesB; noDiamond.buttonNo = noB; noDiamond.price = TextOf("ndPrice");
		noCoin = Popup<DHNotEnoughCoin>("NotEnoughCoin", Yes2, No2);
		noCoin.buttonYes = yesB; noCoin.buttonNo = noB; noCoin.price = TextOf("ncPrice");
		unlocked = Nested<DHHeroesUnlocked>("HeroesUnlocked");
		// The icon is the SpriteRenderer that Nested put on the leaf object.
		unlocked.icon = unlocked.GetComponent<SpriteRenderer>(); unlocked.nama = TextOf("unName");
		upgraded = Nested<DHHeroesUpgraded>("HeroesUpgraded");
		upgraded.icon = upgraded.GetComponent<SpriteRenderer>(); upgraded.level = TextOf("upLevel");
		achieved = Nested<DHAchievementUnlocked>("AchievementUnlocked");
		achieved.iconcontainer = achieved.GetComponent<SpriteRenderer>(); achieved.namacontainer = TextOf("acName"); achieved.bonuscontainer = TextOf("acBonus");

		// Hero page: hero 0 unlocked at x -4, hero 1 locked at x 0; unlock for 50 diamonds, upgrade for 200 coins.
		heroes = Page<DHSlotHeroes>("Heroes", 0f, true);
		info.slotHero = heroes.transform;
		// Both buttons of a hero box share one point, -4 + 4*i: x -4 for hero 0 and x 0 for hero
		// 1. A test reaches either button by that same position.
		for (int i = 0; i < 2; i++) {
			DHBoxHeroes h = hero[i] = Child("Hero " + i, heroes.transform).AddComponent<DHBoxHeroes>();
			// The tests expect these figures in the confirms: "50" for the unlock and "200" for
			// the upgrade.
			h.index = i; h.price = 50; h.upgradePrice = 200;
			h.transIcon = Scene.Add<SpriteRenderer>("icon", h.transform).transform;
			h.nama = TextOf("name", h.transform); h.nama.Text = "Hero " + i;
			h.transLevel = TextOf("level", h.transform);
			h.unlockButton = Scene.Button("unlock", -4f + 4f * i, -1.5f, h.transform);
			h.upgradeButton = Scene.Button("upgrade", -4f + 4f * i, -1.5f, h.transform);
		}
		heroes.boxheroes = hero; heroes.shopinfo = info;
		unlocked.slotheroes = heroes; achieved.slotheroes = heroes; rating.slotheroes = heroes;
		unlock = Popup<DHUnlockConfirm>("UnlockConfirm", Yes, No);
		unlock.yesbutton = yesB; unlock.nobutton = noB; unlock.textprice = TextOf("uPrice");
		unlock.slotheroes = heroes; unlock.heroesunlocked = unlocked; unlock.notenoughdiamond = noDiamond;
		upgrade = Popup<DHUpgradeConfirm>("UpgradeConfirm", Yes, No);
		upgrade.yesbutton = yesB; upgrade.nobutton = noB; upgrade.textprice = TextOf("gPrice");
		upgrade.slotheroes = heroes; upgrade.heroesupgraded = upgraded; upgrade.notenoughcoin = noCoin;
		// UpgradeHeroWithCoins expects a DHUpgradeEffect to appear as hero 0's last child after an
		// upgrade.
		upgrade.upgradeeffect = Engine.Asset(Child("UpgradeEffect", root)).AddComponent<DHUpgradeEffect>();
		heroes.unlockconfirm = unlock; heroes.upgradeconfirm = upgrade;

		// Item page: ten boxes 3.75 apart from x -7.5; 8 and 9 are the two tiers.
		items = Page<DHSlotItems>("Items", 18.75f, false);
		info.slotItem = items.transform;
		items.ShopUI = info.transform;
		items.itemBox = new Transform[10];
		for (int i = 0; i < 10; i++) {
			DHBoxItems b = item[i] = Scene.Add<SpriteRenderer>("Item " + i, items.transform).gameObject.AddComponent<DHBoxItems>();
			b.index = i; b.icon = b.GetComponent<SpriteRenderer>();
			b.transPrice = Text("price", b.transform); b.transCount = Text("count", b.transform);
			// Buy buttons sit at x -7.5 + 3.75*i. Box 8 is at 22.5 and box 9 at 26.25, which
			// become 3.75 and 7.5 after the slide.
			b.buyButton = Scene.Button("buy", -7.5f + 3.75f * i, -1.5f, b.transform);
			items.itemBox[i] = b.transform;
		}
		tier9 = item[8].gameObject.AddComponent<DHBoxItem9>();
		tier10 = item[9].gameObject.AddComponent<DHBoxItem10>();
		tier9.buybutton = item[8].buyButton; tier9.purchasedbutton = Child("purchased", item[8].transform).transform; tier9.boxitem10 = tier10;
		// Tier 10 gets a third state object that the tier-9 box lacks;
		// BuyItemsAndBothTiersWithDiamonds expects it shown before tier 9 is bought.
		tier10.buybutton = item[9].buyButton; tier10.purchasedbutton = Child("purchased", item[9].transform).transform; tier10.notavailablebutton = Child("na", item[9].transform).transform;
		buy = Popup<DHBuyItemConfirm>("BuyItemConfirm", Yes, No);
		buy.yesbutton = yesB; buy.nobutton = noB; buy.price = TextOf("bPrice"); buy.icon = Scene.Add<SpriteRenderer>("bIcon", buy.transform);
		buy.slotitems = items; buy.notenoughdiamond = noDiamond;
		items.buyitemconfirm = buy;

		// Mission page: missions 0 and 1 (buy item 0, 1) at (-4, 0) and (0, 0).
		missions = Page<DHSlotMission>("Missions", 0f, false);
		info.slotMission = missions.transform;
		// Mission parents its box under the missions field, so this line must come after the Page
		// call that sets it.
		missions.boxmissions = new[] { mission = Mission(0), mission1 = Mission(1) };

		// Coin and diamond pages: a free box at x -6, pack 0 at x -2; swipes switch between them.
		coins = Page<DHSlotCoins>("Coins", 0f, false);
		info.slotCoin = coins.transform;
		// FreeCoinsAndAPaidCoinPack expects the free box to show "100" and to pay exactly 100
		// coins.
		coins.coinbonus = 100; coins.shopinfo = info;
		// CoinBox parents under coins, so it must follow the coins Page call; the free box uses
		// index -1 and the pack index 0.
		DHBoxCoins freeCoinBox = CoinBox("Free", -1, FreeBox.x);
		freeCoin = freeCoinBox.gameObject.AddComponent<DHFreeCoinBox>();
		freeCoin.slotcoin = coins; freeCoin.boxcoin = freeCoinBox; freeCoin.buttontext = TextOf("text", freeCoin.transform);
		// The free box's collider is its own buy button's, so the tap at FreeBox reaches both
		// scripts.
		freeCoin.mycollider = freeCoinBox.buttonbuy.GetComponent<Collider2D>(); freeCoin.glowbackground = Child("glow", freeCoin.transform);
		coinPack = CoinBox("Pack 0", 0, Pack.x);
		coins.freecoinbox = freeCoin; coins.boxcoins = new[] { coinPack };
		coinNotice = Popup<DHPurchaseCoin>("PurchaseCoin", Ok, No2);
		// The notice's OK button is the yes button Popup placed at Ok.
		coinNotice.buttonok = yesB.GetComponent<Collider2D>(); coinNotice.slotcoins = coins;
		coins.purchasenotice = coinNotice;
		// Index 0 for the coin page and 1 for the diamond page; the swipes in the first test move
		// between these two pages.
		Market(coins.gameObject, 0);

		diamonds = Page<DHSlotDiamonds>("Diamonds", 0f, false);
		info.slotDiamond = diamonds.transform;
		diamonds.shopinfo = info;
		// The free diamond box is itself the button at FreeBox, unlike the coin page's, which is a
		// child of a DHBoxCoins.
		freeDiamond = B("Free", FreeBox, diamonds.transform).gameObject.AddComponent<DHFreeDiamondBox>();
		freeDiamond.buttontext = TextOf("text", freeDiamond.transform); freeDiamond.mycollider = freeDiamond.GetComponent<Collider2D>(); freeDiamond.glowbackground = Child("glow", freeDiamond.transform);
		DHBoxDiamonds diamondPack = Child("Pack 0", diamonds.transform).AddComponent<DHBoxDiamonds>();
		diamondPack.valueobject = TextOf("value", diamondPack.transform); diamondPack.priceobject = TextOf("price", diamondPack.transform);
		diamondPack.buttonbuy = B("buy", Pack, diamondPack.transform);
		diamonds.freediamondbox = freeDiamond; diamonds.boxdiamonds = new[] { diamondPack };
		diamondNotice = Popup<DHPurchaseDiamond>("PurchaseDiamond", Ok, No2);
		diamondNotice.buttonok = yesB.GetComponent<Collider2D>(); diamondNotice.slotdiamonds = diamonds;
		diamonds.purchasenotice = diamondNotice;
		adConfirm = Popup<DHFreeDiamondConfirm>("FreeDiamondConfirm", Yes, No);
		// This confirm sits on the Yes/No row and takes the tap made right after the free-box tap.
		adConfirm.yesbutton = yesB.GetComponent<Collider2D>(); adConfirm.nobutton = noB.GetComponent<Collider2D>(); adConfirm.slotdiamond = diamonds;
		diamonds.freediamondconfirm = adConfirm;
		Market(diamonds.gameObject, 1);

		// Switched on only once every page, box and popup is wired.
		root.gameObject.SetActive(true);
	}

	// The buttons of the popup made last.
	Transform yesB, noB;

	/// <summary>
	/// A bare object with no components, parented at once.
	/// </summary>
	GameObject Child(string name, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	Transform B(string name, Vector3 at, Transform parent = null) {
		return Scene.Button(name, at.x, at.y, parent ?? root);
	}

	Transform Text(string name, Transform parent = null) {
		return Scene.Text(name, parent ?? root).transform;
	}

	TypogenicText TextOf(string name, Transform parent = null) {
		return Scene.Text(name, parent ?? root);
	}

	// Points a popup's shop info, animator, camera and audio fields where the scene does.
	T Join<T>(T popup) where T : Component {
		// GetFields with no flags returns only public fields, inherited ones included. Fields of
		// other types are left for the constructor to set.
		foreach (System.Reflection.FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(DHShopInfo)) {
				f.SetValue(popup, info);
			}
			else if (f.FieldType == typeof(Animator) || f.FieldType == typeof(Camera) || f.FieldType == typeof(AudioSource)) {
				// Popup adds a Camera and an Animator, and Nested adds an Animator and an
				// AudioSource, so the matching fields find components on the same object.
				f.SetValue(popup, popup.GetComponent(f.FieldType));
			}
		}
		return popup;
	}

	// A hidden popup with its own camera and animator, and two buttons.
	T Popup<T>(string name, Vector3 yes, Vector3 no) where T : Component {
		GameObject go = Child(name, root);
		// Popups start hidden; the tests check On(popup) to see that the shop has opened one.
		go.SetActive(false);
		go.AddComponent<Camera>();
		go.AddComponent<Animator>();
		// These assignments overwrite the previous popup's buttons, which is why the constructor
		// copies them straight after each call.
		yesB = B("yes", yes, go.transform);
		noB = B("no", no, go.transform);
		return Join(go.AddComponent<T>());
	}

	// A popup whose script sits two levels under the hidden root it shows and hides.
	T Nested<T>(string name) where T : Component {
		GameObject top = Child(name, root);
		top.SetActive(false);
		// The script sits on leaf under mid under top, the hidden object; Top climbs the same two
		// levels back up.
		GameObject leaf = Child("leaf", Child("mid", top.transform).transform);
		leaf.AddComponent<Animator>();
		leaf.AddComponent<AudioSource>();
		leaf.AddComponent<SpriteRenderer>();
		return Join(leaf.AddComponent<T>());
	}

	T Page<T>(string name, float slideLength, bool shown) where T : Component {
		GameObject go = Child(name, root);
		// Only the hero page starts shown.
		go.SetActive(shown);
		go.AddComponent<DHSlidingBox>().slideLength = slideLength;
		return go.AddComponent<T>();
	}

	DHBoxMissions Mission(int index) {
		// Each mission box is itself a button: mission 0 at (-4, 0) and mission 1 at (0, 0).
		DHBoxMissions box = Scene.Button("Mission " + index, -4f + 4f * index, 0f, missions.transform).gameObject.AddComponent<DHBoxMissions>();
		// CompletedMissionRewardIsClaimedOnce expects this name to be copied into the achievement
		// popup's text.
		box.index = index; box.nama = "Buy item " + index; box.previewicon = new Sprite(1f, 1f); box.achievementunlocked = achieved;
		box.transLocked = Child("locked", box.transform).transform; box.transUnLocked = Child("unlocked", box.transform).transform;
		box.transReward = Text("reward", box.transform);
		return box;
	}

	DHBoxCoins CoinBox(string name, int index, float x) {
		DHBoxCoins box = Child(name, coins.transform).AddComponent<DHBoxCoins>();
		box.index = index;
		box.valueobject = TextOf("value", box.transform); box.priceobject = TextOf("price", box.transform);
		// Coin buy buttons use FreeBox's row, y -1.5.
		box.buttonbuy = Scene.Button("buy", x, FreeBox.y, box.transform);
		return box;
	}

	void Market(GameObject page, int index) {
		DHMarketMove move = page.AddComponent<DHMarketMove>();
		move.index = index; move.shopUI = info.transform;
	}

	static bool On(Component c) {
		// Uses activeSelf, not whether the parents are active, so a child of a hidden object can
		// still read as on.
		return c.gameObject.activeSelf;
	}

	static bool On(GameObject go) {
		return go.activeSelf;
	}

	// A finger held still for a moment before it lifts, as a tap is.
	static void Tap(Vector3 world) {
		// The Frame between press and release means the press is held for one frame before it
		// lifts.
		Engine.Press(world);
		Engine.Frame();
		Engine.Release();
	}

	static string Shown(Transform text) {
		return text.GetComponent<TypogenicText>().Text;
	}

	static GameObject Top(Component popup) {
		// Two parents up, matching the top/mid/leaf chain that Nested builds.
		return popup.transform.parent.parent.gameObject;
	}

	static void Swipe(float fromX, float toX) {
		// Press, a drag to the midpoint, a drag to the end and a release, with no frame between
		// them. For example, Swipe(0, -2) drags through -1 and then -2.
		Engine.Press(new Vector3(fromX, 0f));
		Engine.Drag(new Vector3((fromX + toX) / 2f, 0f, 0f));
		Engine.Drag(new Vector3(toX, 0f));
		Engine.Release();
	}

	[Fact]
	public void PagesBalancesGlowsSwipeFadesAndOffCameraBoxes() {
		GameData.Coin = 120; GameData.Diamond = 35; GameData.GoldKey = 2; GameData.SilverKey = 3;
		// With the coin cooldown just started, the test expects the coin glow off and the diamond
		// glow, whose cooldown was never set, on.
		GameData.main.SetNewCoinCooldown();
		Camera second = Scene.Add<Camera>("Second Camera");
		// The far box at x 20 is expected hidden while the second camera sits at the origin, and
		// shown once that camera moves to x 20.
		Transform far = Scene.Button("far box", 20f, 0f);
		second.gameObject.AddComponent<DHShopSecondCamera>().box = new[] { far };
		Engine.Frame();
		Assert.Equal(new[] { "120", "35", "2", "3" }, new[] { Shown(info.transCoin), Shown(info.transDiamond), Shown(info.transGoldKey), Shown(info.transSilverKey) });
		Assert.False(On(info.glowcoin));
		Assert.True(On(info.glowdiamond));
		Assert.False(On(far));
		second.transform.position = new Vector3(20f, 0f);
		Engine.Frame();
		Assert.True(On(far));

		Tap(TabItem);
		Assert.True(On(items));
		Assert.False(On(heroes));
		Tap(TabMission);
		Assert.True(On(missions));
		Tap(BarCoin);
		Assert.True(On(coins));
		// A leftward swipe is expected to bring the diamond page up in place of the coin page, and
		// a rightward one to bring the coin page back.
		Swipe(0f, -2f);
		Assert.True(On(diamonds));
		Assert.False(On(coins));
		Swipe(0f, 2f);
		Assert.True(On(coins));

		Tap(Next);
		// Faded reports the scene the fade was asked for: 3 for Next and 6 for Back.
		Assert.Equal(3, Scene.Faded());
		Tap(Back);
		Assert.Equal(6, Scene.Faded());
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(12, true)]
	[InlineData(5, false)]
	public void RatingPromptOnSecondPlayAndEveryTenthAfter(int plays, bool asked) {
		// The cases expect a prompt at plays 2 and 12 and none at 5.
		GameData.main.PlayCounter = plays;
		Engine.Frame();
		Assert.Equal(asked, On(rating));
		// With the prompt up, both the shop info and the hero page must be disabled; with no
		// prompt, at least one of them stays enabled.
		Assert.Equal(!asked, info.enabled || heroes.enabled);
		if (asked) {
			// The hero page under the prompt takes no tap.
			Tap(hero[1].unlockButton.position);
			Assert.False(On(unlock));
			Tap(Yes);
			Assert.True(GameData.main.IsBeenRate);
			Assert.NotNull(Application.openedURL);
			Assert.Contains("close", rating.animator.triggers);
			Assert.True(info.enabled && heroes.enabled);
		}
	}

	[Fact]
	public void UnlockHeroWithDiamonds() {
		// 60 diamonds less the 50 price leaves the 10 checked below.
		GameData.Diamond = 60;
		Engine.Frame();
		Tap(hero[1].unlockButton.position);
		Assert.True(On(unlock));
		Assert.Equal("50", unlock.textprice.Text);
		Assert.False(info.enabled || heroes.enabled);
		Tap(Yes);
		Assert.Equal(10, GameData.Diamond);
		Assert.True(GameData.HeroUnlocked[1]);
		Assert.False(On(unlock));
		Assert.True(Top(unlocked).activeSelf);
		Assert.Equal("Hero 1", unlocked.nama.Text);
		Assert.Equal("10", Shown(info.transDiamond));
		// disableMe ends the popup's display and hides the top object Nested made.
		unlocked.gameObject.SendMessage("disableMe");
		Assert.False(Top(unlocked).activeSelf);
		Assert.True(info.enabled && heroes.enabled);
		Assert.True(On(hero[1].upgradeButton));
	}

	[Fact]
	public void ShortOfDiamondsToUnlockOrBuyShowsTheNotice() {
		// 3 diamonds covers neither the 50 unlock nor the item price of 5 checked below.
		GameData.Diamond = 3;
		Engine.Frame();
		Tap(hero[1].unlockButton.position);
		Tap(Yes);
		Assert.True(On(noDiamond));
		Assert.False(On(unlock));
		Assert.Equal("50", noDiamond.price.Text);
		Assert.False(GameData.HeroUnlocked[1]);
		Tap(Yes2);
		Assert.True(On(diamonds));
		Assert.True(info.enabled && heroes.enabled);
		// The notice is hidden by hand here, because only the Yes2 path was taken.
		noDiamond.gameObject.SetActive(false);

		Tap(TabItem);
		Tap(item[0].buyButton.position);
		Tap(Yes);
		Assert.True(On(noDiamond));
		Assert.Equal("5", noDiamond.price.Text);
		Assert.Equal(0, GameData.MyItemsQuantity[0]);
		Tap(No2);
		Assert.True(info.enabled && items.enabled);
		Assert.Equal(3, GameData.Diamond);
	}

	[Fact]
	public void UpgradeHeroWithCoins() {
		// 500 coins less the 200 price gives 300, and level 1 becomes 2.
		GameData.Coin = 500;
		Engine.Frame();
		Tap(hero[0].upgradeButton.position);
		Assert.True(On(upgrade));
		Assert.Equal("200", upgrade.textprice.Text);
		Tap(Yes);
		Assert.Equal(300, GameData.Coin);
		Assert.Equal(2, GameData.HeroLevel[0]);
		Assert.True(Top(upgraded).activeSelf);
		Assert.Equal("Level 2", upgraded.level.Text);
		Assert.Equal("Level 2", hero[0].transLevel.Text);
		Assert.Equal("300", Shown(info.transCoin));
		// The effect shows at the hero's box until its clip's end removes it.
		Transform effect = hero[0].transform.GetChild(hero[0].transform.childCount - 1);
		Assert.True(effect.GetComponent<DHUpgradeEffect>().isActiveAndEnabled);
		Assert.Equal(hero[0].transform.position, effect.position);
		// After DestroyMe and a frame, the destroyed effect compares equal to null through
		// UnityEngine.Object's equality.
		effect.SendMessage("DestroyMe");
		Engine.Frame();
		Assert.True(effect == null);
		upgraded.gameObject.SendMessage("disableMe");
		Assert.False(Top(upgraded).activeSelf);
		Assert.True(info.enabled && heroes.enabled);
	}

	[Fact]
	public void ShortOfCoinsToUpgradeShowsTheNotice() {
		GameData.Coin = 100;
		Engine.Frame();
		Tap(hero[0].upgradeButton.position);
		Tap(Yes);
		Assert.True(On(noCoin));
		Assert.Equal("200", noCoin.price.Text);
		Assert.Equal(100, GameData.Coin);
		Assert.Equal(1, GameData.HeroLevel[0]);
		Tap(No2);
		Assert.True(info.enabled && heroes.enabled);
	}

	void BuyItem(int index) {
		// Checks that the confirm shows the item's diamond price from GameData.ItemsData, then
		// closes the popup by hand and runs a frame so the page updates.
		Tap(item[index].buyButton.position);
		Assert.True(On(buy));
		Assert.Equal(GameData.ItemsData[index].diamond.ToString(), buy.price.Text);
		Tap(Yes);
		Assert.Contains("close", buy.animator.triggers);
		buy.gameObject.SetActive(false);
		Engine.Frame();
	}

	[Fact]
	public void BuyItemsAndBothTiersWithDiamonds() {
		// The expected balances follow 200 - 5 = 195 for item 0, then 195 - 50 = 145 for tier 9,
		// then 145 - 100 = 45 for tier 10.
		GameData.Diamond = 200;
		Engine.Frame();
		Tap(TabItem);
		Assert.True(On(tier10.notavailablebutton));
		BuyItem(0);
		Assert.Equal(195, GameData.Diamond);
		Assert.Equal("1", Shown(item[0].transCount));
		Assert.Equal(Achievement.STATUS_COMPLETED, Achievement.Instance.GetStatus(0));
		Assert.True(info.enabled && items.enabled);

		Swipe(0f, -20f);
		// A drag of 20 is expected to settle on the page's slideLength of 18.75.
		Assert.Equal(-18.75f, items.transform.position.x, 3);
		// Tier 10's buy button stays hidden until tier 9 is bought, and takes no tap.
		Tap(item[9].buyButton.position);
		Assert.False(On(buy));
		BuyItem(8);
		Assert.Equal(145, GameData.Diamond);
		Assert.True(On(tier9.purchasedbutton));
		Assert.True(On(tier10.buybutton));
		BuyItem(9);
		Assert.Equal(45, GameData.Diamond);
		Assert.True(On(tier10.purchasedbutton));
		Assert.Equal("45", Shown(info.transDiamond));
	}

	[Fact]
	public void CompletedMissionRewardIsClaimedOnce() {
		// Both missions start completed; each reward is 2 diamonds, so the balance goes 0, then 2,
		// then 4, and no later tap adds more.
		Achievement.Instance.SetItemStatus(0, Achievement.STATUS_COMPLETED);
		Achievement.Instance.SetItemStatus(1, Achievement.STATUS_COMPLETED);
		Engine.Frame();
		Tap(TabMission);
		Assert.True(On(mission.transUnLocked));
		Assert.Equal("2", Shown(mission.transReward));
		Tap(mission.transform.position);
		Assert.True(Top(achieved).activeSelf);
		Assert.False(info.enabled || heroes.enabled);
		// Another completed mission tapped under the popup leaves it on the first.
		Tap(mission1.transform.position);
		Assert.Equal("Buy item 0", achieved.namacontainer.Text);
		Assert.Equal(2, GameData.Diamond);
		Assert.Equal(Achievement.STATUS_REWARDED, Achievement.Instance.GetStatus(0));
		achieved.gameObject.SendMessage("disableMe");
		Assert.False(Top(achieved).activeSelf);
		Assert.True(info.enabled && heroes.enabled);
		// Once rewarded, the mission is expected to show as locked, and tapping it again opens
		// nothing.
		Assert.True(On(mission.transLocked));
		Tap(mission.transform.position);
		Assert.False(Top(achieved).activeSelf);
		Tap(mission1.transform.position);
		Assert.Equal("Buy item 1", achieved.namacontainer.Text);
		achieved.gameObject.SendMessage("disableMe");
		Tap(mission.transform.position);
		Tap(mission1.transform.position);
		Assert.Equal(4, GameData.Diamond);
	}

	[Fact]
	public void FreeCoinsAndAPaidCoinPack() {
		Engine.Frame();
		Tap(BarCoin);
		Engine.Frame();
		Assert.Equal("Get", freeCoin.buttontext.Text);
		Assert.Equal("100", freeCoin.boxcoin.valueobject.Text);
		Assert.Equal("1000", coinPack.valueobject.Text);
		Tap(FreeBox);
		Assert.Equal(100, GameData.Coin);
		Assert.True(GameData.main.GetCoinCooldown().Minutes > 0);
		Assert.True(On(coinNotice));
		Assert.False(info.enabled || coins.enabled);
		Tap(Ok);
		Assert.True(info.enabled && coins.enabled);
		coinNotice.gameObject.SetActive(false);

		// Only after PayNextPurchase does a pack tap pay out: the 100 coins already held plus the
		// pack's 1000 make 1100.
		BillingService.PayNextPurchase();
		Tap(Pack);
		Assert.Equal(1100, GameData.Coin);
		Assert.Equal("1100", Shown(info.transCoin));
		Assert.True(On(coinNotice));
	}

	[Fact]
	public void FreeBoxStillCoolingDownGivesNothing() {
		GameData.main.SetNewCoinCooldown();
		Engine.Frame();
		Tap(BarCoin);
		Engine.Frame();
		// Right after a new cooldown starts, the button shows the remaining time instead of "Get",
		// and the glow is off.
		Assert.Equal("29:59", freeCoin.buttontext.Text);
		Assert.False(On(freeCoin.glowbackground));
		Tap(FreeBox);
		Assert.Equal(0, GameData.Coin);
		Assert.False(On(coinNotice));
	}

	[Fact]
	public void FreeDiamondsForAnAdAndAPaidDiamondPack() {
		Engine.Frame();
		Tap(BarDiamond);
		Engine.Frame();
		Assert.Equal("Get", freeDiamond.buttontext.Text);
		Tap(FreeBox);
		Assert.True(On(adConfirm));
		Assert.False(info.enabled || diamonds.enabled);
		Tap(Yes);
		// The ad grants 50 diamonds; the paid pack later adds another 50, for the 100 checked at
		// the end.
		Assert.Equal(50, GameData.Diamond);
		Assert.True(GameData.main.GetDiamondCooldown().Minutes > 0);
		Assert.True(On(diamondNotice));
		Assert.Equal("50", Shown(info.transDiamond));
		Tap(Ok);
		Assert.True(info.enabled && diamonds.enabled);
		diamondNotice.gameObject.SetActive(false);
		// Both popups are hidden by hand before the pack purchase, so the notice checked next must
		// come from the pack.
		adConfirm.gameObject.SetActive(false);

		BillingService.PayNextPurchase();
		Tap(Pack);
		Assert.Equal(100, GameData.Diamond);
		Assert.True(On(diamondNotice));
	}

	[Fact]
	public void PackLeftUnpaidChangesNothing() {
		// Without PayNextPurchase, neither pack tap changes a balance or opens a notice.
		Engine.Frame();
		Tap(BarCoin);
		Tap(Pack);
		Tap(BarDiamond);
		Tap(Pack);
		Assert.Equal(0, GameData.Coin);
		Assert.Equal(0, GameData.Diamond);
		Assert.False(On(coinNotice) || On(diamondNotice));
		Assert.True(info.enabled);
	}
}

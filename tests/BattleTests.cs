// The battle: a battle scene built in code under its SWGameManager, run for frames.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Build starts with Scene.New and sets every field below again, so after a second Build call (as
/// in the tower and pause tests) the fields name only the newest scene's objects.
/// </summary>
public class BattleTests {

	SWGameManager gm;
	SWUIMiniMap mini;
	SWUIReadyGo ready;
	SWTower player, enemy;
	SWUIStat[] rows;
	SWUICanvas canvas;

	/// <summary>
	/// The active state is set before parenting, so a child made with active false stays inactive
	/// itself whatever its parent does; a null parent leaves the object at the scene root.
	/// </summary>
	static GameObject Obj(string name, Transform parent, bool active = true) {
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) {
			go.transform.parent = parent;
		}
		return go;
	}

	/// <summary>
	/// Returns a component the object already carries before adding one, so calling it twice for
	/// one type never gives two of them; Box relies on this to resize an existing collider.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component {
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>
	/// The box is always 1 high; only its width varies, so every range in these tests is a width
	/// along x.
	/// </summary>
	static BoxCollider2D Box(GameObject go, float w) {
		BoxCollider2D box = Add<BoxCollider2D>(go);
		box.size = new Vector2(w, 1f);
		return box;
	}

	static SWTriggerEvent2D Area(Transform owner, float w) {
		// The area is a child at the owner's origin, so its box is centred on the owner and
		// reaches half of w either side: a tower's 4 reaches 2 units each way.
		GameObject go = Obj("Area", owner);
		go.transform.localPosition = Vector3.zero;
		Box(go, w);
		return go.AddComponent<SWTriggerEvent2D>();
	}

	static T Prefab<T>(GameObject go) where T : Component {
		// Engine.Asset makes the object one the scripts can copy as a prefab; the returned
		// component is what fields such as mini.point, bullet or dieEffect are set to.
		Engine.Asset(go);
		return go.GetComponent<T>();
	}

	static SWMiniMapPoint Point() {
		GameObject go = Obj("Point", null, false);
		SWMiniMapPoint p = go.AddComponent<SWMiniMapPoint>();
		// pentol is the SpriteRenderer whose color the first test reads to tell the side a point
		// stands for.
		p.pentol = go.AddComponent<SpriteRenderer>();
		go.SetActive(true);
		return Prefab<SWMiniMapPoint>(go);
	}

	SWTower Tower(string name, float x, bool isEnemy) {
		// A base sits under the manager at height 0 with 100 health and a body 1 wide.
		GameObject go = Obj(name, gm.transform);
		go.transform.position = new Vector3(x, 0f, 0f);
		Box(go, 1f);
		SWTower t = go.AddComponent<SWTower>();
		t.isEnemy = isEnemy;
		t.maxHealth = 100f;
		t.triggerArea = Area(go.transform, 4f);
		return t;
	}

	/// <summary>
	/// A hero with its body, animated child and range (2 units unless given); built inactive, so the
	/// caller wires it and then shows it or keeps it as a prefab.
	/// </summary>
	static SWHero Hero(string name, float x, bool isEnemy, Transform parent, float range = 2f) {
		// Left inactive so the caller can still set fields such as bullet, dieEffect or textDamage
		// before any of the hero's scripts run.
		GameObject go = Obj(name, parent, false);
		go.transform.position = new Vector3(x, 0f, 0f);
		Box(go, 0.5f);
		GameObject body = Obj("Body", go.transform);
		// The Animator and SWHeroBehaviour share the Body child, so the tests read a hero's
		// "state" integer and fire its attacks through behaviour, not through the hero object.
		Add<Animator>(body);
		SWHero h = go.AddComponent<SWHero>();
		h.behaviour = body.AddComponent<SWHeroBehaviour>();
		// The range is the full width of the trigger area, so a hero reaches half of it each side:
		// the archer's 8 reaches 4 units, from x 4 to the enemy base at 8.
		h.triggerArea = Area(go.transform, range);
		h.isEnemy = isEnemy;
		// With 50 health and 10 damage five hits kill a hero, and one hit leaves the 40 the tests
		// check after a single attack.
		h.maxHealth = 50f;
		h.damage = 10f;
		h.knockPower = 1f;
		h.moveSpeed = 5f;
		return h;
	}

	static TypogenicText Text(Transform parent) {
		return Scene.Text("Text", parent);
	}

	/// <summary>
	/// The battle scene: manager, stage camera, minimap, Ready-Go, tower bar, the hidden result panel
	/// (Continue at 0,3; rows: hero at 30, price-only 50, time, coins), the two bases at -8 and 8, the hero canvas (slot 0:
	/// hero 1 picked, cooldown 1s) and one enemy hero at enemyX.
	/// </summary>
	void Build(float enemyX = 4f) {
		Scene.New();
		// The root stays inactive until the end of Build, so the scripts under it are enabled only
		// after every reference below is wired, as when a scene loads.
		GameObject root = Obj("Battle", null, false);
		gm = root.AddComponent<SWGameManager>();
		// The Meteor helper's 40 percent is split over these 2 meteors: each hit takes 20 percent
		// of max health, 10 of a hero's 50 and 20 of a base's 100.
		gm.jumlahMeteor = 2;
		gm.stageBackground = Scene.Add<SWStageBackground>("Stage", root.transform);
		// The scrollbar values the first test asserts fit (x + 10) / 20 within these ±10 camera
		// bounds: camera -10 gives 0, 3 gives 0.65, 5 gives 0.75 and -5 gives 0.25.
		gm.stageBackground.minmaxCameraX = 10f;
		mini = Scene.Add<SWUIMiniMap>("MiniMap", root.transform);
		// The zombie at x 4 is asserted at minimap x 0.8, which is 4 × 2 / 10 with this
		// minmaxScroll and the stage's minmaxCameraX.
		mini.minmaxScroll = 2f;
		mini.point = Point();
		mini.pointTower = Point();
		mini.playerColor = new Color(0f, 0f, 1f);
		mini.enemyColor = new Color(1f, 0f, 0f);
		gm.miniMap = mini;
		GameObject rg = Obj("ReadyGo", root.transform, false);
		Add<Animation>(rg);
		ready = rg.AddComponent<SWUIReadyGo>();
		ready.scrolle = Scene.Add<Scrollbar>("Scroll", root.transform);
		gm.readyGo = ready;
		GameObject bar = Obj("TowerBar", root.transform);
		Add<MeshFilter>(bar);
		Add<MeshRenderer>(bar);
		gm.towerBar = bar.AddComponent<LoadingBar>();
		// The result panel starts inactive; the tower test taps Continue while it is hidden and
		// expects no fade to start.
		GameObject result = gm.resultPanel = Obj("Result", root.transform, false);
		SWUITemplate uit = result.AddComponent<SWUITemplate>();
		uit.uiCamera = Camera.main;
		uit.isShow = true;
		uit.buttons = new[] { new SWUITemplate.ButtonParam { targetGameObject = root, methodCall = "BackToMap",
			collider2D = Scene.Button("Continue", 0f, 3f, result.transform).GetComponent<Collider2D>() } };
		// The flags after the loop give row 0 hero kills at price 30, row 1 a hero row showing
		// only its price 50, row 2 the time and row 3, with no flag, the coins.
		rows = gm.stats = new SWUIStat[4];
		for (int i = 0; i < 4; i++) {
			SWUIStat stat = rows[i] = Obj("Row", result.transform, false).AddComponent<SWUIStat>();
			stat.iconStat = Scene.Add<SpriteRenderer>("Icon", stat.transform);
			stat.kotakBiru = Scene.Add<SpriteRenderer>("Box", stat.transform);
			stat.killCount = Text(stat.transform);
			stat.killPrice = Text(stat.transform);
			stat.otherText1 = Text(stat.transform);
			stat.otherText2 = Text(stat.transform);
			stat.price = i == 0 ? 30 : 50;
			// Each row counts up over 0.2 s, so the result takes several frames to fill; the win
			// test waits 13 frames before reading the coin row.
			stat.timeCounting = 0.2f;
		}
		rows[0].isHero = rows[1].isHero = rows[1].priceOnly = rows[2].isTime = true;
		player = Tower("PlayerBase", -8f, false);
		enemy = Tower("EnemyBase", 8f, true);
		canvas = Scene.Add<SWUICanvas>("Canvas", root.transform);
		canvas.miniMap = mini;
		canvas.playerTower = player;
		// Index 0 is null and HeroSlot[0] = 1 makes slot 0 summon hero 1, the Ghost prefab built
		// with no parent.
		canvas.heroes = new[] { null, Prefab<SWHero>(Hero("Ghost", 0f, false, null).gameObject) };
		GameData.HeroSlot[0] = 1;
		// The 1 s cooldown gates summons from slot 0; the cooldown test expects 0.5 s left after
		// 25 frames.
		canvas.heroSlot = new[] { new SWUICanvas.HeroSlot { cooldown = 1f,
			heroButton = Scene.Add<Selectable>("Button0"), heroBack = Scene.Add<SpriteRenderer>("Back0") } };
		// Unlike the Ghost, the zombie is a live hero under the root; its die effect and damage
		// text become prefabs, and it is activated before the root so it starts with the rest.
		SWHero zombie = Hero("Zombie", enemyX, true, root.transform);
		GameObject fx = Obj("Smoke", null, false);
		zombie.dieEffect = fx.AddComponent<Effect>();
		GameObject dmg = Obj("Damage", null, false);
		dmg.AddComponent<TypogenicText>();
		zombie.textDamage = dmg.AddComponent<SWUITextDamage>();
		zombie.textDamage.jarak = 1f;
		zombie.textDamage.speed = 0.1f;
		Prefab<Effect>(fx);
		Prefab<SWUITextDamage>(dmg);
		zombie.gameObject.SetActive(true);
		root.SetActive(true);
	}

	/// <summary>
	/// Starts the round and plays the Ready-Go clip to its end: the battle runs.
	/// </summary>
	void Run() {
		// The first frame starts the scripts and the Ready-Go clip; Disable sent to ready stands
		// for the end of that clip, and two more frames let the manager enter the battle.
		Engine.Frame();
		ready.SendMessage("Disable");
		Engine.Frames(2);
	}

	/// <summary>
	/// The T components under root, depth first.
	/// </summary>
	static List<T> All<T>(Transform root) {
		// The root's own components are left out; each child's come before its descendants'.
		List<T> found = new List<T>();
		foreach (Transform child in root) {
			found.AddRange(child.GetComponents<T>());
			found.AddRange(All<T>(child));
		}
		return found;
	}

	SWHero Find(string name) {
		// Matches by prefix, so a copy whose name has a suffix appended is still found; the first
		// match in depth-first order wins, and null comes back once the hero has been destroyed.
		foreach (SWHero h in All<SWHero>(gm.transform)) {
			if (h.name.StartsWith(name)) {
				return h;
			}
		}
		return null;
	}

	int Points() {
		// Two bases and the zombie give 3 points; each living summoned hero adds one.
		return All<SWMiniMapPoint>(mini.transform).Count;
	}

	SWMiniMapPoint PointOf(Component c) {
		foreach (SWMiniMapPoint p in All<SWMiniMapPoint>(mini.transform)) {
			// A point is tied to its unit through sopo, the unit's transform.
			if (p.sopo == c.transform) {
				return p;
			}
		}
		return null;
	}

	[Fact]
	public void StartPutsBasesAndHeroesOnTheMiniMapThenReadyGoSlidesIntoBattle() {
		Build();
		Engine.Frame();
		Assert.Equal(SWGameManager.GameState.GetRady, gm.gameState);
		Assert.Equal(1, GameData.main.PlayCounter);
		Assert.Equal(3, Points());
		Assert.True(ready.gameObject.activeSelf);
		Assert.Contains("ReadyGo", ready.GetComponent<Animation>().queued);
		// The zombie's point gets its place and color only by the second frame, so it is read
		// after this one.
		Engine.Frame();
		SWMiniMapPoint zombie = PointOf(Find("Zombie"));
		Assert.Equal(0.8f, zombie.transform.localPosition.x, 3);
		Assert.Equal(mini.enemyColor, zombie.pentol.color);

		// The clip slides the camera from one end to the other, the scrollbar follows.
		ready.slideCam = -10f;
		Engine.Frames(2);
		Assert.Equal(-10f, Camera.main.transform.position.x, 3);
		Assert.Equal(0f, ready.scrolle.value, 3);
		ready.slideCam = 5f;
		Engine.Frames(2);
		Assert.Equal(5f, Camera.main.transform.position.x, 3);
		Assert.Equal(0.75f, ready.scrolle.value, 3);

		// A finger held still as Ready-Go ends leaves the camera where it was.
		Engine.Press(new Vector3(-3f, 0f, 0f));
		ready.SendMessage("Disable");
		Engine.Frames(2);
		Assert.Equal(SWGameManager.GameState.Battle, gm.gameState);
		Assert.Equal(5f, Camera.main.transform.position.x, 3);
		Engine.Release();
		// A swipe to the right moves the camera left, within its bounds.
		Engine.Press(new Vector3(5f, 0f, 0f));
		Engine.Drag(new Vector3(7f, 0f, 0f));
		Engine.Release();
		Assert.Equal(3f, Camera.main.transform.position.x, 2);
		Assert.Equal(0.65f, ready.scrolle.value, 2);
		// A finger dragging the minimap scrollbar's handle left moves the camera with it.
		ScrollbarDrag handle = gm.gameObject.AddComponent<ScrollbarDrag>();
		handle.value = 0.65f;
		Engine.Press(Vector3.zero);
		for (int i = 1; i <= 4; i++) {
			handle.value = 0.65f - 0.1f * i;
			Engine.Drag(new Vector3(-0.5f * i, 0f, 0f));
		}
		Engine.Frame();
		Assert.Equal(-5f, Camera.main.transform.position.x, 3);
		Assert.Equal(0.25f, ready.scrolle.value, 3);
	}

	/// <summary>
	/// The UI's part for a finger on the minimap scrollbar: each frame, before the scripts' Update,
	/// the handle's value is set and its value change calls ScrollTo.
	/// </summary>
	class ScrollbarDrag : MonoBehaviour {
		public float value;

		void Update() {
			// Each frame writes the handle's value to the scrollbar, then scrolls the stage to the
			// same value.
			SWGameManager gm = GetComponent<SWGameManager>();
			gm.readyGo.scrolle.value = value;
			gm.stageBackground.ScrollTo(value);
		}
	}

	[Fact]
	public void SummonedHeroesWalkFightKnockAndDie() {
		// The zombie at 0 lets the ghost, summoned at the player base, meet it in the middle.
		Build(0f);
		Run();
		canvas.Summon(0);
		SWHero ghost = Find("Ghost");
		Assert.Equal(-8f, ghost.transform.position.x, 3);
		Assert.Equal(4, Points());

		// Both walk until the other is in range, then attack.
		SWHero zombie = Find("Zombie");
		// 120 frames let both walk until each has the other in range; state 2 is what these tests
		// read as attacking, 1 as walking.
		Engine.Frames(120);
		Animator anim = ghost.behaviour.GetComponent<Animator>();
		Assert.Equal(2, anim.GetInteger("state"));
		Assert.Equal(2, zombie.behaviour.GetComponent<Animator>().GetInteger("state"));
		Assert.True(zombie.transform.position.x - ghost.transform.position.x < 2f);

		float x = zombie.transform.position.x;
		// The attack event is fired directly: 10 damage from 50 leaves 40, knockPower 1 pushes the
		// zombie 0.1 to +x, away from the ghost, and one damage text shows "10".
		ghost.behaviour.FireAttackEvent();
		Assert.Equal(40f, zombie.curHealth);
		Assert.Equal(x + 0.1f, zombie.transform.position.x, 3);
		Assert.Equal("10", All<SWUITextDamage>(gm.transform)[0].GetComponent<TypogenicText>().Text);
		// Four more hits of 10 take the remaining 40 to 0.
		for (int i = 0; i < 4; i++) {
			ghost.behaviour.FireAttackEvent();
		}
		// Two frames let the dead zombie be destroyed and its point removed, leaving exactly one
		// smoke copy under the manager.
		Engine.Frames(2);
		Assert.Null(Find("Zombie"));
		Assert.Equal(3, Points());
		Assert.Single(All<Effect>(gm.transform));
		// With no opponent left, the ghost walks on.
		Assert.Equal(1, anim.GetInteger("state"));
	}

	[Fact]
	public void BulletHitsTheFirstOpposingHeroElseTheTowerAndTheTowerLooksItsHealth() {
		Build(7f);
		// Two looks under the enemy base, index 0 whole and 1 broken; SWExpresiPohon is expected
		// to show one of them by the base's health.
		GameObject[] look = { Obj("Full", enemy.transform), Obj("Broken", enemy.transform) };
		GameObject tree = Obj("Look", gm.transform, false);
		SWExpresiPohon pohon = tree.AddComponent<SWExpresiPohon>();
		pohon.towere = enemy;
		pohon.efeksuarae = tree.AddComponent<Effect>();
		pohon.efeksuarae.clipList = new AudioClip[0];
		pohon.bentuk = new SWExpresiPohon.Bentuk[2];
		for (int i = 0; i < 2; i++) {
			pohon.bentuk[i].spriteRenderere = new[] { Add<SpriteRenderer>(look[i]) };
		}
		tree.SetActive(true);
		// The archer is built before Run so it is already there when the round starts.
		SWHero archer = Archer(4f, false);
		Run();

		SWHero zombie = Find("Zombie");
		// The zombie at 7 stands between the archer at 4 and the base at 8, so the bullet hits it
		// and the base keeps 100.
		Shoot(archer);
		Assert.Equal(40f, zombie.curHealth);
		Assert.Equal(100f, enemy.curHealth);
		// A hero killed inside a flying bullet's area leaves the hit to the next opponent.
		float x = zombie.transform.position.x;
		// The second zombie takes the first one's spot and the knight stands 1 unit behind; one
		// frame lets both start before the archer fires.
		SWHero second = Hero("Zombie", x, true, gm.transform);
		SWHero knight = Hero("Knight", x - 1f, false, gm.transform);
		second.gameObject.SetActive(true);
		knight.gameObject.SetActive(true);
		Engine.Frame();
		archer.behaviour.FireAttackEvent();
		// Three frames put the bullet in flight; the knight's four hits then take the first
		// zombie's last 40 while it flies, and ten frames let it reach the second zombie.
		Engine.Frames(3);
		for (int i = 0; i < 4; i++) {
			knight.behaviour.FireAttackEvent();
		}
		Engine.Frames(10);
		Assert.True(zombie == null);
		Assert.Equal(40f, second.curHealth);
		// With the second zombie inactive nothing stands before the base, so the next shot takes
		// 10 from it.
		second.gameObject.SetActive(false);
		Shoot(archer);
		Assert.Equal(90f, enemy.curHealth);
		// Five hits of 10 bring the base from 90 to 40, and after one frame the broken look
		// replaces the whole one.
		for (int i = 0; i < 5; i++) {
			enemy.AttackMe(10f);
		}
		Engine.Frame();
		Assert.False(look[0].activeSelf);
		Assert.True(look[1].activeSelf);
	}

	/// <summary>
	/// A hero with a bullet whose range reaches the other side's base from 4 units off.
	/// </summary>
	SWHero Archer(float x, bool isEnemy) {
		SWHero archer = Hero("Archer", x, isEnemy, gm.transform, 8f);
		GameObject go = Obj("Bullet", null, false);
		// The bullet's own body is a small trigger; its 1-wide area and speed of 50 decide what it
		// hits in flight.
		Box(go, 0.2f).isTrigger = true;
		archer.bullet = go.AddComponent<SWBullet>();
		archer.bullet.triggerArea = Area(go.transform, 1f);
		archer.bullet.moveSpeed = 50f;
		Prefab<SWBullet>(go);
		archer.gameObject.SetActive(true);
		return archer;
	}

	/// <summary>
	/// The archer's attack clip fires its bullet, which flies until it hits.
	/// </summary>
	void Shoot(SWHero archer) {
		// One frame lets the archer start; exactly one bullet must exist after the attack, and
		// within 15 frames it must have hit and gone.
		Engine.Frame();
		archer.behaviour.FireAttackEvent();
		Assert.Single(All<SWBullet>(gm.transform));
		Engine.Frames(15);
		Assert.Empty(All<SWBullet>(gm.transform));
	}

	[Fact]
	public void BulletPassesOwnSideAgents() {
		Build(-6f);
		// The zombie at -6 lies between the enemy archer at -4 and the player base at -8, so the
		// bullet must pass its own side's hero to take 10 from the base.
		Run();
		Shoot(Archer(-4f, true));
		Assert.Equal(50f, Find("Zombie").curHealth);
		Assert.Equal(90f, player.curHealth);
	}

	[Fact]
	public void FallingTowerEndsTheRoundWonOrLost() {
		Build();
		// A second zombie at 5 gives the ghost two kills for the result rows.
		Hero("Zombie", 5f, true, gm.transform).gameObject.SetActive(true);
		Run();
		// A ghost kills both zombies in a battle of over 4 seconds.
		canvas.Summon(0);
		// Each pass waits 120 frames for the ghost to reach the next zombie, then five hits of 10
		// kill it.
		for (int k = 0; k < 2; k++) {
			Engine.Frames(120);
			for (int i = 0; i < 5; i++) {
				Find("Ghost").behaviour.FireAttackEvent();
			}
		}
		// Continue takes no tap while the result panel hides.
		Engine.Tap(new Vector3(0f, 3f, 0f));
		// -1 from Scene.Faded means no fade was started.
		Assert.Equal(-1, Scene.Faded());
		Assert.False(gm.resultPanel.activeSelf);
		// 100 damage takes the base's full health: the win gives one silver key, marked as new,
		// counts a cleared stage and ends the tutorial.
		enemy.AttackMe(100f);
		Assert.True(gm.resultPanel.activeSelf);
		Assert.Equal(SWGameManager.GameState.GameOver, gm.gameState);
		Assert.Equal(1, GameData.SilverKey);
		Assert.True(GameData.IsNewSilverKey);
		Assert.Equal(1, Achievement.Instance.ClearedStageCounter);
		Assert.False(GameData.IsTutorial);
		Engine.Frames(3);
		Assert.True(enemy == null);
		// Three frames in, the rows are still counting; ten frames later the coin row reads +110,
		// the 2 × 30 = 60 of row 0 plus the 50 of row 1, also added to GameData.Coin.
		Assert.NotEqual("+110", rows[3].otherText1.Text);
		Engine.Frames(10);
		Assert.Equal("+110", rows[3].otherText1.Text);
		Assert.Equal(110, GameData.Coin);
		Assert.Equal("2", rows[0].killCount.Text);
		Assert.Equal("60", rows[0].killPrice.Text);
		Assert.Equal("50", rows[1].killPrice.Text);
		Assert.Equal("00:04", rows[2].otherText1.Text);

		// The second scene plays the loss: the fields now name its objects.
		Build();
		Run();
		// 30 of 100 leaves the tower bar at 0.7; the other 70 brings it to 0 and ends the round
		// with no key and the tutorial still on.
		player.AttackMe(30f);
		Assert.Equal(0.7f, gm.towerBar.currentValue, 3);
		player.AttackMe(70f);
		Assert.Equal(0f, gm.towerBar.currentValue, 3);
		Assert.Equal(SWGameManager.GameState.GameOver, gm.gameState);
		Assert.Equal(0, GameData.SilverKey);
		Assert.True(GameData.IsTutorial);
	}

	[Fact]
	public void TowerHitAgainAfterItFellCountsOnce() {
		Build();
		// With a key already held, winning gives no new one; a hit after the fall leaves health at
		// 0 and the cleared count at 1.
		GameData.SilverKey = 1;
		Run();
		enemy.AttackMe(100f);
		enemy.AttackMe(50f);
		Assert.Equal(0f, enemy.curHealth);
		Assert.Equal(1, Achievement.Instance.ClearedStageCounter);
		Assert.False(GameData.IsNewSilverKey);
	}

	[Fact]
	public void SummonWaitsForTheCooldown() {
		// The zombie at 20 is too far off to fight anyone here.
		Build(20f);
		Run();
		// The first summon starts the 1 s cooldown and the second, at once, is refused; 25 frames
		// take 0.5 s off it.
		canvas.Summon(0);
		canvas.Summon(0);
		Engine.Frames(25);
		Assert.Equal(0.5f, canvas.heroSlot[0].curCooldown, 2);
		Assert.False(canvas.heroSlot[0].heroButton.interactable);
		// A summon with 0.5 s left is refused as well: the count stays 2, the zombie and the first
		// ghost.
		canvas.Summon(0);
		Engine.Frame();
		Assert.Equal(2, All<SWHero>(gm.transform).Count);
		// 25 more frames finish the cooldown, so the next summon adds a third hero.
		Engine.Frames(25);
		Assert.True(canvas.heroSlot[0].heroButton.interactable);
		canvas.Summon(0);
		Engine.Frame();
		Assert.Equal(3, All<SWHero>(gm.transform).Count);
	}

	/// <summary>
	/// A meteor of 40% over the manager's 2 meteors, its area 4 wide around x.
	/// </summary>
	SuperWeapon Meteor(float x) {
		// The zombie and the enemy base are moved onto the layers named Enemy and EnemyBase; a
		// hero left on its default layer is expected to be spared.
		LayerMask.SetLayerName(8, "Enemy");
		LayerMask.SetLayerName(9, "EnemyBase");
		Find("Zombie").gameObject.layer = 8;
		enemy.gameObject.layer = 9;
		GameObject go = Obj("Meteor", gm.transform, false);
		go.transform.position = new Vector3(x, 0f, 0f);
		SuperWeapon sw = go.AddComponent<SuperWeapon>();
		sw.gameManager = gm;
		sw.area = go.AddComponent<BoxArea2D>();
		// The rect spans x -2 to 2 and y -1 to 1 around the meteor, and 10 targets is more than
		// these tests offer.
		sw.area.rect = new Rect(-2f, -1f, 4f, 2f);
		sw.PresentageDamage = 40f;
		sw.maxTarget = 10;
		go.SetActive(true);
		return sw;
	}

	[Fact]
	public void MeteorHurtsEnemyHeroesAndBaseInsideItsArea() {
		Build(7f);
		Run();
		SWHero ghost = Hero("Ghost", 6.5f, false, gm.transform);
		ghost.gameObject.SetActive(true);
		// The meteor at 7.5 covers x 5.5 to 9.5: the zombie at 7, the base at 8 and the ghost at
		// 6.5 are all inside.
		SuperWeapon sw = Meteor(7.5f);
		Engine.Frame();
		// One frame lets the meteor start before its collider is switched on; 20 percent then
		// takes the zombie from 50 to 40 and the base from 100 to 80.
		sw.ActivateCollider();
		Engine.Frame();
		Assert.Equal(40f, Find("Zombie").curHealth);
		Assert.Equal(80f, enemy.curHealth);
		Assert.Equal(50f, ghost.curHealth);
	}

	[Fact]
	public void MeteorMissesTargetsOutsideItsArea() {
		Build(-3f);
		Run();
		// The meteor at 3 covers x 1 to 5, which holds neither the zombie at -3 nor the base at 8.
		SuperWeapon sw = Meteor(3f);
		Engine.Frame();
		sw.ActivateCollider();
		Engine.Frame();
		Assert.Equal(50f, Find("Zombie").curHealth);
		Assert.Equal(100f, enemy.curHealth);
	}

	/// <summary>
	/// The hidden pause panel: music, effects and give-up buttons at x -2, 0 and 2.
	/// </summary>
	SWUIPause PausePanel() {
		// The panel starts inactive under the manager and is set as gm.pause; BGM and SFX call the
		// panel, give-up calls BackToMap on the manager.
		GameObject go = Obj("Pause", gm.transform, false);
		SWUIPause pause = go.AddComponent<SWUIPause>();
		pause.animasi = Add<Animation>(go);
		pause.uit = go.AddComponent<SWUITemplate>();
		pause.uit.uiCamera = Camera.main;
		pause.efeke = go.AddComponent<Effect>();
		pause.efeke.clipList = new AudioClip[0];
		Transform bgm = Scene.Button("BGM", -2f, 0f, go.transform);
		Transform sfx = Scene.Button("SFX", 0f, 0f, go.transform);
		pause.giveup = Scene.Button("GiveUp", 2f, 0f, go.transform).gameObject;
		pause.bgmsr = Scene.Add<SpriteRenderer>("BgmOff", bgm);
		pause.sfxsr = Scene.Add<SpriteRenderer>("SfxOff", sfx);
		pause.uit.buttons = new[] {
			new SWUITemplate.ButtonParam { collider2D = bgm.GetComponent<Collider2D>(), targetGameObject = go, methodCall = "BGM" },
			new SWUITemplate.ButtonParam { collider2D = sfx.GetComponent<Collider2D>(), targetGameObject = go, methodCall = "SFX" },
			new SWUITemplate.ButtonParam { collider2D = pause.giveup.GetComponent<Collider2D>(), targetGameObject = gm.gameObject, methodCall = "BackToMap" } };
		return gm.pause = pause;
	}

	[Fact]
	public void PausePanelTogglesMusicAndEffectsAndGreysGiveUpInTutorial() {
		Build(20f);
		SWUIPause pause = PausePanel();
		Vector3 bgm = new Vector3(-2f, 0f, 0f);
		Run();

		gm.SendMessage("Pause");
		Assert.Equal(SWGameManager.GameState.Pause, gm.gameState);
		Engine.Frame();
		Assert.Contains("ShowPause", pause.animasi.queued);
		// Still in the tutorial, give-up is greyed to half and its collider is off, so it takes no
		// tap.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), pause.giveup.GetComponent<SpriteRenderer>().color);
		Assert.False(pause.giveup.GetComponent<Collider2D>().enabled);
		Assert.False(pause.bgmsr.gameObject.activeSelf);
		pause.SendMessage("BisaDipencet");
		// Each tap on BGM flips GameData.IsSoundMusicActive, and its off sprite shows while music
		// is off; SFX does the same for effects.
		Engine.Tap(bgm);
		Assert.False(GameData.IsSoundMusicActive);
		Assert.True(pause.bgmsr.gameObject.activeSelf);
		Engine.Tap(Vector3.zero);
		Assert.False(GameData.IsSoundEffectActive);
		Assert.True(pause.sfxsr.gameObject.activeSelf);
		Engine.Tap(bgm);
		Assert.True(GameData.IsSoundMusicActive);

		gm.SendMessage("Resume");
		Assert.Equal(SWGameManager.GameState.Battle, gm.gameState);
		// The HUD pause does nothing while HidePause plays; once the panel hides, it pauses again.
		gm.SendMessage("Pause");
		pause.SendMessage("GakBisaDipencet");
		pause.SendMessage("Disable");
		Assert.Equal(SWGameManager.GameState.Battle, gm.gameState);
		gm.SendMessage("Pause");
		Assert.Equal(SWGameManager.GameState.Pause, gm.gameState);
		Assert.True(pause.gameObject.activeSelf);

		// Out of the tutorial, give-up fades from the battle scene to the map.
		Build(20f);
		// IsTutorial and loadedLevel are set before the panel is built, so give-up is open and its
		// fade leads to level 3.
		GameData.IsTutorial = false;
		Application.loadedLevel = 8;
		pause = PausePanel();
		Run();
		gm.SendMessage("Pause");
		pause.SendMessage("BisaDipencet");
		Engine.Tap(pause.giveup.transform.position);
		Assert.Equal(3, Scene.Faded());
	}

	[Fact]
	public void TutorialStepsTextsAndStates() {
		Build(20f);
		GameObject go = Obj("Geany", gm.transform, false);
		SWTutoriale tuto = go.AddComponent<SWTutoriale>();
		Add<Animation>(go);
		tuto.ShowAnim = "ShowGeany";
		tuto.IdleAnim = "IdleGeany";
		tuto.HideAnim = "HideGeany";
		tuto.gameManager = gm;
		tuto.uiCanvas = canvas;
		tuto.ItemsMask = Obj("Items", go.transform);
		tuto.manaBarMask = Obj("Mana", go.transform);
		tuto.minimapMask = Obj("MiniMapMask", go.transform);
		tuto.stageMask = Obj("StageMask", go.transform);
		tuto.pauseMask = Obj("PauseMask", go.transform);
		tuto.TextBox = Obj("TextBox", go.transform);
		tuto.isiText = Scene.Add<Text>("Text", go.transform);
		// Seven buttons for the tutorial's continue, speed, meteor, mana and three hero buttons.
		Selectable[] s = new Selectable[7];
		for (int i = 0; i < s.Length; i++) {
			s[i] = Scene.Add<Selectable>("Button" + i, go.transform);
		}
		tuto.ContButton = s[0]; tuto.speedButton = s[1]; tuto.meteorButton = s[2]; tuto.manaButton = s[3];
		tuto.heroButton0 = s[4]; tuto.heroButton1 = s[5]; tuto.heroButton2 = s[6];
		// A second slot is added so the tutorial has slot 1's hero button to open; it has no
		// cooldown set.
		canvas.heroSlot = new[] { canvas.heroSlot[0], new SWUICanvas.HeroSlot { heroButton = Scene.Add<Selectable>("B1"), heroBack = Scene.Add<SpriteRenderer>("Back1") } };
		go.SetActive(true);
		Run();

		// After Run the tutorial holds the game in Tutor instead of Battle and shows its first
		// line.
		Assert.Equal(SWGameManager.GameState.Tutor, gm.gameState);
		Assert.Equal("Hi! I'm Jinba.", tuto.isiText.text);
		Assert.Contains("ShowGeany", go.GetComponent<Animation>().queued);
		// Steps 1 to 5, a frame after each, reach the minimap step.
		for (int i = 1; i <= 5; i++) {
			tuto.NextStep();
			Engine.Frame();
		}
		Assert.True(tuto.minimapMask.activeSelf);
		Assert.StartsWith("That is mini map", tuto.isiText.text);
		// A cooldown of 0.1 s runs out in the first frames of battle after the tutorial's last
		// step.
		canvas.heroSlot[0].curCooldown = 0.1f;
		// Steps 6 to 17 close the intro and give the battle back.
		for (int i = 6; i <= 17; i++) {
			tuto.NextStep();
			Engine.Frame();
		}
		Assert.Equal(SWGameManager.GameState.Battle, gm.gameState);
		Assert.False(tuto.TextBox.activeSelf);

		// Slot 0's cooldown runs out in battle: the tutorial stops it and asks for a summon.
		Engine.Frames(10);
		Assert.Equal(SWGameManager.GameState.Tutor, gm.gameState);
		// Thirty more frames bring the summon prompt, a yellow back on slot 0 and a hidden
		// continue button.
		Engine.Frames(30);
		Assert.StartsWith("Look like your ghost are ready", tuto.isiText.text);
		Assert.True(canvas.heroSlot[1].heroButton.interactable);
		Assert.Equal(Color.yellow, canvas.heroSlot[0].heroBack.color);
		Assert.False(tuto.ContButton.gameObject.activeSelf);
	}

	static SWSoundManager Music(SWSoundManager.PlayOrder order, params AudioClip[] clips) {
		// Built inactive so the clips and the order are set before the manager starts.
		GameObject go = Obj("Music", null, false);
		SWSoundManager music = go.AddComponent<SWSoundManager>();
		music.demusik = clips;
		music.playOrder = order;
		go.SetActive(true);
		return music;
	}

	[Fact]
	public void MusicPlaysItsListMutesAndFadesForInterrupts() {
		Scene.New();
		// Clips 0.1 s long, so seven frames are enough to pass to the next clip.
		AudioClip a = new AudioClip("a", 0.1f), b = new AudioClip("b", 0.1f);
		SWSoundManager music = Music(SWSoundManager.PlayOrder.PlayList, a, b);
		SWSoundManager one = Music(SWSoundManager.PlayOrder.PlayOne, a, b);
		SWSoundManager shuffle = Music(SWSoundManager.PlayOrder.PlayShuffle, a, b);
		GameObject go = music.gameObject;
		Engine.Frame();
		// Source 0 plays the music; source 1, read later, plays interrupts.
		AudioSource src = go.GetComponents<AudioSource>()[0];
		AudioClip first = shuffle.GetComponent<AudioSource>().clip;
		Assert.Same(a, src.clip);
		// Seven frames on, the list moves to b, PlayOne stays on a and the shuffle moves to its
		// other clip; seven more and the list wraps to a and the shuffle is back on its first.
		Engine.Frames(7);
		Assert.Same(b, src.clip);
		Assert.Same(a, one.GetComponent<AudioSource>().clip);
		Assert.NotSame(first, shuffle.GetComponent<AudioSource>().clip);
		Engine.Frames(7);
		Assert.Same(a, src.clip);
		Assert.Same(first, shuffle.GetComponent<AudioSource>().clip);

		GameData.IsSoundMusicActive = false;
		// The flag is read each frame, so mute follows it one frame after it changes.
		Engine.Frame();
		Assert.True(src.mute);
		GameData.IsSoundMusicActive = true;
		Engine.Frame();
		Assert.False(src.mute);

		AudioSource inter = go.GetComponents<AudioSource>()[1];
		// The interrupt plays on source 1: within 6 frames the music fades to 0, and 30 frames
		// later the music is back at 1 and the interrupt source at 0.
		music.PlayInterruptSound(new AudioClip("boom", 0.1f));
		Engine.Frames(6);
		Assert.Equal(0f, src.volume, 3);
		Assert.True(inter.isPlaying);
		Engine.Frames(30);
		Assert.Equal(1f, src.volume, 3);
		Assert.Equal(0f, inter.volume, 3);
	}
}

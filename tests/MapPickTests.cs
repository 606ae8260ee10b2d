// The world map (camera, hero piece, tutorial, map life) and the hero and item picking screens.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each builder starts with Scene.New through NewScreen and sets again the fields of its own
/// screen; fields of other screens keep values from earlier tests and are not read.
/// </summary>
public class MapPickTests {

	Camera cam;
	Transform root;
	DHMapUI mapUI;
	DHCameraControl control;
	DHPionHeroes pion;
	DHStagePath[] stages;
	Transform mapPath, cloud;
	/// <summary>
	/// Two distinct sprites, compared by reference with Assert.Same to tell which icon the zoom
	/// button shows.
	/// </summary>
	readonly Sprite zoomInIcon = new Sprite(1f, 1f), zoomOutIcon = new Sprite(1f, 1f);

	static Transform Btn(string name, float x, float y, Transform parent) {
		return Scene.Button(name, x, y, parent);
	}

	static GameObject Child(string name, Transform parent, bool active = true) {
		GameObject go = new GameObject(name);
		// Unlike BattleTests.Obj, the parent comes first and is never skipped, so an inactive
		// child is made under its parent.
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static Sprite SpriteOf(Transform t) {
		// Tests compare these references to see which hero or item a slot shows; a null sprite
		// marks an empty slot.
		return t.GetComponent<SpriteRenderer>().sprite;
	}

	// A popup as a scene keeps it: inactive, with its animator.
	T Popup<T>(string name) where T : Component {
		GameObject go = Child(name, root, false);
		go.AddComponent<Animator>();
		return go.AddComponent<T>();
	}

	// The screen is built under an inactive root, activated once wired, as a scene loads.
	void NewScreen(string name) {
		// Scene.New gives the camera the screen uses; BuildMap makes it Camera.main again.
		cam = Scene.New();
		root = new GameObject(name).transform;
		root.gameObject.SetActive(false);
	}

	// The map zoomed out (size 10): stages at x -3, 0, 3, the piece, clouds, the camera's buttons.
	DHMapTutor BuildMap(int silverKey, bool withTutor = false) {
		NewScreen("Map");
		// The key count gives the stages won: 0 opens stage 0 alone, 2 puts flags on stages 0 and
		// 1 and opens stage 2.
		GameData.SilverKey = silverKey;
		// Size 10 is the zoomed-out view; the map zooms in to 5 by itself once shown, which ZoomIn
		// waits for.
		cam.orthographicSize = 10f;
		mapPath = Child("Path", root).transform;
		cloud = Child("Clouds", root).transform;
		stages = new DHStagePath[3];
		for (int i = 0; i < 3; i++) {
			// i × 3 − 3 gives stages at x -3, 0 and 3.
			Transform s = Btn("Stage" + i, i * 3 - 3, 0f, mapPath);
			stages[i] = s.gameObject.AddComponent<DHStagePath>();
			stages[i].bendera = Child("Flag", s).transform;
		}
		pion = Scene.Add<DHPionHeroes>("Pion", root);
		pion.stages = stages;
		control = cam.gameObject.AddComponent<DHCameraControl>();
		control.secondCamera = Scene.Add<Camera>("Second Camera", root).transform;
		// Set after the second camera is created, so the main camera is the map's own.
		Camera.main = cam;
		control.target = pion.transform;
		control.cloud = cloud;
		control.mapPath = mapPath;
		// Zoom runs between 5 and 10 and the camera stays within x ±10 and y ±6; the fling test
		// ends on the right bound, 10.
		control.maxZoomIn = 5f;
		control.maxZoomOut = 10f;
		control.zoomingSpeed = 0.3f;
		control.maxPosLeft = -10f;
		control.maxPosRight = 10f;
		control.maxPosTop = 6f;
		control.maxPosBottom = -6f;
		mapUI = cam.gameObject.AddComponent<DHMapUI>();
		// The buttons are children of the camera, so they move with it; taps go to their current
		// world position.
		mapUI.zoomButton = Btn("Zoom", 6f, 4f, cam.transform);
		mapUI.nextButton = Btn("Next", 6f, -4f, cam.transform);
		mapUI.backButton = Btn("Back", -6f, -4f, cam.transform);
		mapUI.zoomInIcon = zoomInIcon;
		mapUI.zoomOutIcon = zoomOutIcon;
		mapUI.cameraControl = control;
		mapUI.pionscript = pion;
		DHMapTutor tutor = null;
		if (withTutor) {
			// The tutor starts inactive; once the map has zoomed in, the test expects it shown.
			GameObject t = Child("Tutor", root, false);
			tutor = t.AddComponent<DHMapTutor>();
			tutor.tutorobject = Scene.Add<DHTutorSWCopy>("Geany", t.transform);
			tutor.tutorobject.animation = tutor.tutorobject.gameObject.AddComponent<Animation>();
			tutor.tutorobject.TextBox = Child("TextBox", tutor.tutorobject.transform);
			tutor.tutorobject.isiText = Scene.Add<Text>("Text", tutor.tutorobject.TextBox.transform);
			tutor.mapui = mapUI;
			tutor.cameracontrol = control;
			tutor.zoomglow = Child("ZoomGlow", root);
			tutor.tutorComponent = new GameObject[] { Child("Arrow", root) };
			control.maptutor = tutor;
		}
		// The root is activated only after all fields are wired.
		root.gameObject.SetActive(true);
		return tutor;
	}

	void ZoomIn() {
		// 25 frames are enough to go from 10 to 5; the exact 5 shows the zoom stops at maxZoomIn.
		Engine.Frames(25);
		Assert.Equal(5f, cam.orthographicSize);
	}

	[Fact]
	public void MapCameraZoomsOutAndInAndDragsWithFlingInsideBounds() {
		BuildMap(0);
		ZoomIn();
		// Zoomed in, the path shows and the clouds hide; zoomed out it is the other way round.
		Assert.True(mapPath.gameObject.activeSelf);
		Assert.False(cloud.gameObject.activeSelf);
		float x0 = cam.transform.position.x;
		// A drag of one unit a frame to the left, low on the screen, away from stages and buttons.
		Engine.mouseHeld = true;
		// Screen x drops 48 pixels a frame, one unit by the comment above; after the first frame
		// sets the start, three steps move the camera 3 units right, opposite the finger.
		foreach (float x in new float[] { 400f, 352f, 304f, 256f }) {
			Engine.mousePosition = new Vector3(x, 100f, 0f);
			Engine.Frame();
		}
		Assert.Equal(x0 + 3f, cam.transform.position.x, 3);
		// After release the fling goes on for 40 frames and stops at maxPosRight 10.
		Engine.Release();
		Engine.Frames(40);
		Assert.Equal(10f, cam.transform.position.x, 3);

		// Zooming out, the button already shows the zoom-in icon, and the zoomed-out camera is
		// back at x 0.
		Engine.Tap(mapUI.zoomButton.position);
		Assert.Same(zoomInIcon, SpriteOf(mapUI.zoomButton));
		Engine.Frames(25);
		Assert.Equal(10f, cam.orthographicSize);
		Assert.Equal(0f, cam.transform.position.x, 3);
		Assert.True(cloud.gameObject.activeSelf);
		Assert.False(mapPath.gameObject.activeSelf);

		Engine.Tap(mapUI.zoomButton.position);
		Assert.Same(zoomOutIcon, SpriteOf(mapUI.zoomButton));
		ZoomIn();
	}

	[Fact]
	public void StageChoiceMovesPieceShowsFlagsAndFades() {
		BuildMap(2);
		// The flag is set before the first frame; the piece starts on stage 0 and moves on only
		// after the zoom-in.
		GameData.IsNewSilverKey = true;
		Engine.Frame();
		Assert.Equal(0, pion.Target);
		Assert.Equal(stages[0].transform.position, pion.transform.position);
		ZoomIn();
		// The new silver key moves the piece on to the newest open stage.
		Assert.Equal(2, pion.Target);
		Assert.False(GameData.IsNewSilverKey);
		Assert.True(stages[0].bendera.gameObject.activeSelf);
		Assert.True(stages[1].bendera.gameObject.activeSelf);
		Assert.False(stages[2].bendera.gameObject.activeSelf);

		// A tap on open stage 1 makes it the target and puts the piece there the same frame.
		Engine.Tap(stages[1].transform.position);
		Assert.Equal(1, pion.Target);
		Assert.Equal(stages[1].transform.position, pion.transform.position);
		// Next stores the target plus one, 2 for stage 1, and fades to level 4; Back fades to
		// level 2.
		Engine.Tap(mapUI.nextButton.position);
		Assert.Equal(2, GameData.SelectedStage);
		Assert.Equal(4, Scene.Faded());
		Engine.Tap(mapUI.backButton.position);
		Assert.Equal(2, Scene.Faded());

		// With every stage won, the map opens with the piece on the last one.
		BuildMap(3);
		// SelectedStage 4 lies past the three stages, yet the piece still ends on the last one,
		// index 2.
		GameData.SelectedStage = 4;
		GameData.IsNewSilverKey = true;
		ZoomIn();
		Assert.Equal(2, pion.Target);
	}

	[Fact]
	public void TapOnStageNotOpenYetLeavesPiece() {
		BuildMap(0);
		ZoomIn();
		// With no key only stage 0 is open, so the tap on stage 2 leaves the target at 0 and no
		// flag shows.
		Engine.Tap(stages[2].transform.position);
		Assert.Equal(0, pion.Target);
		Assert.Equal(stages[0].transform.position, pion.transform.position);
		Assert.False(stages[0].bendera.gameObject.activeSelf);
	}

	[Fact]
	public void MapTutorWalksItsStepsThenIsDoneForGood() {
		DHMapTutor tutor = BuildMap(0, true);
		DHTutorSWCopy geany = tutor.tutorobject;
		GameObject glow = tutor.zoomglow, arrow = tutor.tutorComponent[0];
		ZoomIn();
		Assert.True(tutor.gameObject.activeSelf);
		// While the tutor shows, the map UI and the camera control are off, so the map takes no
		// input.
		Assert.False(mapUI.enabled || control.enabled);
		// Steps 0, 4, 5, 1, 2, each moved on by the tutor's continue button.
		foreach (string step in new string[] { "What??", "Just kidding", "This is the map", "You can zoom", "Ok, that's all" }) {
			Assert.StartsWith(step, geany.isiText.text);
			Assert.Equal(step == "You can zoom", glow.activeSelf);
			// DoNext is called directly in place of the continue button; the glow shows only on
			// the zoom step.
			tutor.DoNext();
		}
		// Step 3 hides Geany; the end of its Hide clip deactivates the tutor's first child.
		Assert.Equal("", geany.isiText.text);
		Assert.False(geany.TextBox.activeSelf);
		Assert.Contains("HideGeany", geany.animation.queued);
		geany.gameObject.SetActive(false);
		// Two frames later the tutor records IsMapTutorDone, turns the map's input back on and is
		// destroyed along with its arrow.
		Engine.Frames(2);
		Assert.True(GameData.main.IsMapTutorDone);
		Assert.True(mapUI.enabled && control.enabled);
		Assert.True(tutor == null && arrow == null);
		// Zooming out and in again brings no tutor back.
		Engine.Tap(mapUI.zoomButton.position);
		Engine.Frames(25);
		Engine.Tap(mapUI.zoomButton.position);
		ZoomIn();
		Assert.True(mapUI.enabled && control.enabled);
	}

	[Fact]
	public void MapLifeCloudsDriftAndRespawnFogLeapfrogsZombiesPickAnimation() {
		NewScreen("Map");
		// Size 20 gives the wide view the cloud and fog tests are set in.
		cam.orthographicSize = 20f;
		DHCloudMove c = Scene.Add<DHCloudMove>("Cloud", root);
		c.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite(1f, 1f);
		// The -1 is replaced on the first frame by a small speed; the test reads the cloud's
		// direction from its sign.
		c.speed = -1f;
		DHKabutMove fog = Scene.Add<DHKabutMove>("Fog", root);
		fog.movingSpeed = 4f;
		fog.kabut1 = Scene.Add<SpriteRenderer>("Fog1", fog.transform).transform;
		fog.kabut2 = Scene.Add<SpriteRenderer>("Fog2", fog.transform).transform;
		// Both fog sprites are 80 wide, so "one width" below is 80.
		fog.kabut1.GetComponent<SpriteRenderer>().sprite = fog.kabut2.GetComponent<SpriteRenderer>().sprite = new Sprite(80f, 2f);
		Animator zombie = Scene.Add<Animator>("Zombie", root);
		// The zombie's animator starts off; by the first frame it is expected on, with an index
		// from 0 to 5.
		zombie.enabled = false;
		zombie.gameObject.AddComponent<DHZombieMuncul>();
		root.gameObject.SetActive(true);
		Engine.Frame();

		// The cloud drifts its way at a small random speed.
		Assert.InRange(Math.Abs(c.speed), 0.001f, 0.01f);
		int way = Math.Sign(c.speed);
		float x = c.transform.position.x;
		Engine.Frames(10);
		Assert.Equal(way, Math.Sign(c.transform.position.x - x));
		// Gone off the edge it heads to, it comes back on the far side, heading the same way.
		c.transform.position = new Vector3(40f * way, 0f, 0f);
		Engine.Frame();
		Assert.Equal(-31f * way, c.transform.position.x, 2);
		Assert.Equal(way, Math.Sign(c.speed));

		// Each fog sprite, once out of view ahead, jumps one width behind the other.
		Assert.Equal(fog.kabut1.position.x - 80f, fog.kabut2.position.x, 3);
		Engine.Frames(20);
		Assert.Equal(fog.kabut2.position.x - 80f, fog.kabut1.position.x, 3);

		Assert.True(zombie.enabled);
		Assert.InRange(zombie.GetInteger("index"), 0, 5);
	}

	DHPickHeroesUI heroUI;
	DHPickHeroesBox heroBox;
	DHPickHeroesSelectedBox slotBox;
	DHPickHeroesList list;
	DHPickHeroesScroll scroll;
	DHEmptySlotHeroes notice;

	// Heroes 0 and 1 unlocked, 2 locked, costing 3, 5, 7 mana, in a list scrolling up to 2.
	void BuildPickHeroes() {
		NewScreen("PickHeroes");
		// Hero 1 is unlocked here; hero 0 is open without it and hero 2 stays locked, so a tap on
		// hero 2 picks nothing.
		GameData.HeroUnlocked[1] = true;
		heroUI = Scene.Add<DHPickHeroesUI>("UI", root);
		heroUI.nextButton = Btn("Next", 7f, -4f, root);
		heroUI.backButton = Btn("Back", -7f, -4f, root);
		list = Btn("List", -4f, 0f, root).gameObject.AddComponent<DHPickHeroesList>();
		// The list button at -4, 0 is scaled by 4 and 8, which gives the drags below on the heroes
		// at x -4 a list to land on.
		list.transform.localScale = new Vector3(4f, 8f, 1f);
		scroll = Scene.Add<DHPickHeroesScroll>("Scroll", root);
		scroll.maxPosTop = 2f;
		list.scroll = scroll;
		heroBox = Scene.Add<DHPickHeroesBox>("Heroes", root);
		heroBox.mana = new int[] { 3, 5, 7 };
		heroBox.heroList = new Transform[3];
		heroBox.selectedList = new DHPickHeroesSelected[3];
		for (int i = 0; i < 3; i++) {
			// Heroes at y 2, 0 and -2 are children of the scroll and move with it; slots sit at x
			// 0, 2 and 4, each with its mana text inside a Badge child.
			heroBox.heroList[i] = Btn("Hero" + i, -4f, 2f - 2f * i, scroll.transform);
			DHPickHeroesSelected slot = Btn("Slot" + i, 2f * i, 3f, root).gameObject.AddComponent<DHPickHeroesSelected>();
			slot.textmana = Scene.Text("Mana", Child("Badge", slot.transform).transform);
			heroBox.selectedList[i] = slot;
		}
		slotBox = Scene.Add<DHPickHeroesSelectedBox>("Slots", root);
		slotBox.pickheroesbox = heroBox;
		notice = Popup<DHEmptySlotHeroes>("EmptySlot");
		notice.gameObject.AddComponent<Camera>();
		// Set after the notice gets its own Camera, so the main camera stays the screen's.
		Camera.main = cam;
		notice.animator = notice.GetComponent<Animator>();
		notice.buttonok = Btn("Ok", 0f, -2f, notice.transform);
		notice.pickheroesui = heroUI;
		notice.pickheroesbox = heroBox;
		notice.pickheroesselectedbox = slotBox;
		notice.pickheroeslist = list;
		heroUI.emptyslotheroes = notice;
		root.gameObject.SetActive(true);
		// One frame lets the scripts start before the first tap.
		Engine.Frame();
	}

	GameObject Badge(int slot) {
		return heroBox.selectedList[slot].textmana.transform.parent.gameObject;
	}

	[Fact]
	public void PickHeroesIntoSlotsTakeOutScrollAndLeave() {
		BuildPickHeroes();
		Assert.False(Badge(0).activeSelf);
		// A tap whose finger wobbles a pixel up still picks.
		Engine.Press(heroBox.heroList[1].position);
		Engine.Drag(heroBox.heroList[1].position + new Vector3(0f, 0.021f, 0f));
		Engine.Release();
		// The tap on locked hero 2 changes nothing; hero 0 goes to the next empty slot, so
		// HeroSlot reads hero 1, hero 0, empty, with mana 5 and 3 on the badges.
		Engine.Tap(heroBox.heroList[2].position);
		Engine.Tap(heroBox.heroList[0].position);
		Assert.Equal(new int[] { 1, 0, -1 }, GameData.HeroSlot);
		Assert.Same(SpriteOf(heroBox.heroList[1]), SpriteOf(heroBox.selectedList[0].transform));
		Assert.True(Badge(0).activeSelf);
		Assert.Equal("5", heroBox.selectedList[0].textmana.Text);
		Assert.Equal("3", heroBox.selectedList[1].textmana.Text);

		// A tap on a filled slot empties it without shifting the others: hero 0 stays in slot 1.
		Engine.Tap(heroBox.selectedList[0].transform.position);
		Assert.Equal(new int[] { -1, 0, -1 }, GameData.HeroSlot);
		Assert.False(Badge(0).activeSelf);
		Assert.Null(SpriteOf(heroBox.selectedList[0].transform));

		// Dragging up the list scrolls it, no further than its top; a drag begun on a hero picks
		// nothing.
		Engine.Press(heroBox.heroList[1].position);
		// Moving the finger from y 0 to 1 raises the scroll by 1; to 2.4 it stops at maxPosTop 2.
		Engine.Drag(new Vector3(-4f, 1f, 0f));
		Assert.Equal(1f, scroll.transform.position.y, 3);
		Engine.Drag(new Vector3(-4f, 2.4f, 0f));
		Engine.Release();
		Assert.Equal(2f, scroll.transform.position.y, 3);
		Assert.Equal(new int[] { -1, 0, -1 }, GameData.HeroSlot);

		// With a hero picked, Next requests level 5; Back fades to level 3.
		Engine.Tap(heroUI.nextButton.position);
		Assert.Equal(5, Application.requestedLevel);
		Engine.Tap(heroUI.backButton.position);
		Assert.Equal(3, Scene.Faded());
	}

	[Fact]
	public void NextWithNoHeroPickedShowsEmptySlotNotice() {
		BuildPickHeroes();
		// With all slots empty Next shows the notice, and requestedLevel stays -1, no level asked
		// for.
		Engine.Tap(heroUI.nextButton.position);
		Assert.True(notice.gameObject.activeSelf);
		Assert.Equal(-1, Application.requestedLevel);
		// While the notice shows, a tap on a hero fills no slot.
		Engine.Tap(heroBox.heroList[0].position);
		Assert.Equal(-1, GameData.HeroSlot[0]);
		// OK fires the close trigger and turns all four of the screen's scripts back on.
		Engine.Tap(notice.buttonok.position);
		Assert.Contains("close", notice.animator.triggers);
		Assert.True(heroUI.enabled && heroBox.enabled && slotBox.enabled && list.enabled);
	}

	DHPickItemBox itemBox;
	DHPickItemPreview preview;
	Transform[] items, slots;
	DHPickItemUI itemUI;
	DHFreeItemBox freeBox;
	DHFreeItemConfirm confirm;
	DHRandomingFreeItem roulette;
	DHRemoveFreeItemConfirm removeConfirm;
	DHNoVideoFreeItem noVideo;

	static Collider2D Col(string name, float x, float y, Component popup) {
		return Btn(name, x, y, popup.transform).GetComponent<Collider2D>();
	}

	// Eight items (pairs 0-1, 2-3 ...; items 0 to 2 owned), the preview, four slots, the popups.
	void BuildPickItems() {
		NewScreen("PickItems");
		// Items 0 to 2 are owned with 2 each; 3 to 7 have none.
		GameData.MyItemsQuantity[0] = GameData.MyItemsQuantity[1] = GameData.MyItemsQuantity[2] = 2;
		itemBox = Scene.Add<DHPickItemBox>("Items", root);
		preview = Scene.Add<DHPickItemPreview>("Preview", root);
		items = new Transform[8];
		for (int i = 0; i < 8; i++) {
			// Items lie along y 4 from x -7 to 7, two apart.
			items[i] = Btn("Item" + i, -7f + 2f * i, 4f, root);
			DHPickItemOption o = items[i].gameObject.AddComponent<DHPickItemOption>();
			o.index = i;
			o.nama = "Item " + i;
			o.description1 = "Does " + i;
			o.description2 = "well";
			o.transCount = Scene.Text("Count", items[i]).transform;
			o.transItemBox = itemBox.transform;
		}
		preview.transNama = Scene.Text("Name", preview.transform).transform;
		preview.transEmblem = Scene.Add<SpriteRenderer>("Emblem", preview.transform).transform;
		preview.transDescription = Scene.Text("Description", preview.transform).transform;
		preview.useButton = Btn("Use", 5f, 0f, root);
		preview.transItemBox = itemBox.transform;
		itemBox.itemList = items;
		itemBox.boxPreview = preview.transform;
		slots = new Transform[4];
		itemUI = Scene.Add<DHPickItemUI>("UI", root);
		removeConfirm = Popup<DHRemoveFreeItemConfirm>("RemoveFreeItem");
		for (int s = 0; s < 4; s++) {
			// Each slot is a button inside a frame button at the same spot; its sprite is cleared
			// and its index is -1, so it starts empty.
			slots[s] = Btn("Slot" + s, -6f + 2f * s, -4f, Btn("Frame" + s, -6f + 2f * s, -4f, root));
			slots[s].GetComponent<SpriteRenderer>().sprite = null;
			DHPickItemSelectedBox b = slots[s].gameObject.AddComponent<DHPickItemSelectedBox>();
			b.index = -1;
			b.transItemBox = itemBox.transform;
			b.removefreeitemconfirm = removeConfirm;
		}
		itemBox.selectedList = slots;
		itemUI.nextButton = Btn("Next", 7f, -2f, root);
		itemUI.backButton = Btn("Back", -7f, -2f, root);
		itemUI.freeItemButton = Btn("FreeItem", 4f, -2f, root);
		freeBox = itemUI.freeItemButton.gameObject.AddComponent<DHFreeItemBox>();
		freeBox.myspriterenderer = itemUI.freeItemButton.GetComponent<SpriteRenderer>();
		freeBox.ItemEmblemList = new Sprite[8];
		for (int i = 0; i < 8; i++) {
			// Eight separate sprites, so the free-item button's sprite tells which item it stands
			// for.
			freeBox.ItemEmblemList[i] = new Sprite(1f, 1f);
		}
		freeBox.glowingeffect = Child("Glow", itemUI.freeItemButton);
		confirm = itemUI.freeitemconfirm = Popup<DHFreeItemConfirm>("FreeItemConfirm");
		confirm.yesbutton = Col("Yes", -2f, 1f, confirm);
		confirm.nobutton = Col("No", 0f, 1f, confirm);
		roulette = confirm.randomingfreeitem = Popup<DHRandomingFreeItem>("Roulette");
		roulette.audio = roulette.gameObject.AddComponent<AudioSource>();
		roulette.audio.clip = new AudioClip("Win", 1f);
		roulette.ItemSprite = Scene.Add<SpriteRenderer>("Shown", roulette.transform);
		// The roulette's list is the item sprites in item order, so the index of the shown sprite
		// is its item number, as the roulette test checks.
		roulette.itemlist = Array.ConvertAll(items, SpriteOf);
		roulette.stopbutton = Col("Stop", -4f, 0f, roulette);
		roulette.effect = Child("Effect", roulette.transform);
		roulette.freeitembox = removeConfirm.freeitembox = freeBox;
		removeConfirm.yesbutton = Col("Yes", -2f, 2f, removeConfirm);
		removeConfirm.nobutton = Col("No", 0f, 2f, removeConfirm);
		noVideo = itemUI.novideofreeitem = Popup<DHNoVideoFreeItem>("NoVideo");
		noVideo.okbutton = Col("Ok", 2f, 2f, noVideo);
		confirm.camera = roulette.camera = removeConfirm.camera = noVideo.camera = cam;
		confirm.animator = confirm.GetComponent<Animator>();
		roulette.animator = roulette.GetComponent<Animator>();
		removeConfirm.animator = removeConfirm.GetComponent<Animator>();
		noVideo.animator = noVideo.GetComponent<Animator>();
		// All four popups share the item box, preview and UI they read and hand control back to.
		confirm.itembox = roulette.itembox = removeConfirm.itembox = noVideo.itembox = itemBox;
		confirm.itempreview = roulette.itempreview = removeConfirm.itempreview = noVideo.itempreview = preview;
		confirm.itemui = roulette.itemui = removeConfirm.itemui = noVideo.itemui = itemUI;
		root.gameObject.SetActive(true);
		Engine.Frame();
	}

	[Fact]
	public void PickItemsPreviewEquipByUseOrDoubleTapAndTakeOut() {
		BuildPickItems();
		// One tap previews an item, its two descriptions joined by a newline; Use equips it in the
		// first empty slot.
		Engine.Tap(items[2].position);
		Assert.Equal("Item 2", preview.transNama.GetComponent<TypogenicText>().Text);
		Assert.Equal("Does 2\nwell", preview.transDescription.GetComponent<TypogenicText>().Text);
		Engine.Tap(preview.useButton.position);
		Assert.Same(SpriteOf(items[2]), SpriteOf(slots[0]));

		// Two taps in a row equip item 0 without Use.
		Engine.Tap(items[0].position);
		Engine.Tap(items[0].position);
		// Slots list the items in the list's order; the pair of an equipped item greys.
		Assert.Same(SpriteOf(items[0]), SpriteOf(slots[0]));
		Assert.Same(SpriteOf(items[2]), SpriteOf(slots[1]));
		Assert.Equal(Color.gray, items[1].GetComponent<SpriteRenderer>().color);

		// Taking item 0 out moves item 2 up into slot 0 and turns item 1 white again.
		Engine.Tap(slots[0].position);
		Assert.Same(SpriteOf(items[2]), SpriteOf(slots[0]));
		Assert.Null(SpriteOf(slots[1]));
		Assert.Equal(Color.white, items[1].GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void SecondItemOfSamePairIsRefused() {
		BuildPickItems();
		Engine.Tap(items[0].position);
		Engine.Tap(preview.useButton.position);
		// Item 1 is item 0's pair, so neither a double tap nor Use equips it.
		Engine.Tap(items[1].position);
		Engine.Tap(items[1].position);
		Engine.Tap(preview.useButton.position);
		Assert.Same(SpriteOf(items[0]), SpriteOf(slots[0]));
		Assert.Null(SpriteOf(slots[1]));
	}

	[Fact]
	public void FreeItemAfterAdIsEquippedAskedBeforeRemovalAndNeedsAVideo() {
		BuildPickItems();
		// The tap opens the confirm and turns the item UI off.
		Engine.Tap(itemUI.freeItemButton.position);
		Assert.True(confirm.gameObject.activeSelf);
		Assert.False(itemUI.enabled);
		Engine.Tap(confirm.yesbutton.transform.position);
		Assert.Contains("close", confirm.animator.triggers);
		// After the close trigger the test deactivates the confirm itself; the roulette is then
		// expected to be shown.
		confirm.gameObject.SetActive(false);
		Assert.True(roulette.gameObject.activeSelf);
		Engine.Frames(3);
		Engine.Tap(roulette.stopbutton.transform.position);
		// The stop sets FreeItem; after 180 frames that item sits in slot 0, the button shows its
		// emblem and the glow is on.
		int free = GameData.main.FreeItem;
		Engine.Frames(180);
		Assert.Same(SpriteOf(items[free]), SpriteOf(slots[0]));
		Assert.Same(freeBox.ItemEmblemList[free], freeBox.myspriterenderer.sprite);
		Assert.True(itemUI.enabled && freeBox.glowingeffect.activeSelf);
		roulette.gameObject.SetActive(false);

		// A slot holding the free item asks before removal; yes clears FreeItem and the slot and
		// turns the button black.
		Engine.Tap(slots[0].position);
		Assert.True(removeConfirm.gameObject.activeSelf);
		Engine.Tap(removeConfirm.yesbutton.transform.position);
		removeConfirm.gameObject.SetActive(false);
		Assert.Equal(-1, GameData.main.FreeItem);
		Assert.Null(SpriteOf(slots[0]));
		Assert.Equal(Color.black, freeBox.myspriterenderer.color);

		// With no video ready, the no-video popup opens in place of the confirm.
		AdService.videoReady = false;
		Engine.Tap(itemUI.freeItemButton.position);
		Assert.True(noVideo.gameObject.activeSelf);
		Assert.False(confirm.gameObject.activeSelf);
		Engine.Tap(noVideo.okbutton.transform.position);
		Assert.True(itemUI.enabled);

		// Next fades to level 8, Back to level 4.
		Engine.Tap(itemUI.nextButton.position);
		Assert.Equal(8, Scene.Faded());
		Engine.Tap(itemUI.backButton.position);
		Assert.Equal(4, Scene.Faded());
	}

	[Fact]
	public void RouletteStopPicksTheItemShowingAtThatMoment() {
		BuildPickItems();
		roulette.gameObject.SetActive(true);
		// Six frames of spinning, then a press and release on the stop button.
		Engine.Frames(6);
		Engine.Press(roulette.stopbutton.transform.position);
		Engine.Release();
		Sprite shown = roulette.ItemSprite.sprite;
		Assert.Equal(Array.IndexOf(roulette.itemlist, shown), GameData.main.FreeItem);
		Assert.True(roulette.effect.activeSelf);
		// Twenty frames later the same sprite shows, so the spin has stopped on the item picked.
		Engine.Frames(20);
		Assert.Same(shown, roulette.ItemSprite.sprite);
	}
}

/*
 * Builds a small menu scene in the constructor and drives it through the test engine with taps,
 * key presses and frame steps. The assertions check which screens are active, enabled flags,
 * animator triggers, game data and requested scene fades. Each test starts from the same scene:
 * every screen is wired while the root is inactive, then the root is activated and stepped one
 * frame. Taps hit buttons only by world position, so every test depends on the coordinates set in
 * the constructor. Clips that would call back into screens are stood in for by sending their
 * messages by hand.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Tests keep these references so they can read state and reset activity or enabled flags
	/// between steps.
	/// </summary>
	DHMainMenu menu;
	DHOptionScreen options;
	DHResetConfirm reset;
	DHAboutScreen about;
	DHMovingListAbout credits;
	DHHelpScreen help;
	DHExitConfirm exit;

	/// <summary>
	/// The menu scene: the main menu with its options, reset, about, help and exit screens, each
	/// hidden until opened; every button has a place of its own.
	/// </summary>
	public MenuTests() {
		// The camera returned here is handed to the reset screen below.
		Camera camera = Scene.New();
		// Tests read the manager back through MusicManager.Instance, so they rely on this object
		// being that instance.
		MusicManager music = Scene.Add<MusicManager>("MusicManager");
		music.musicMenu = music.gameObject.AddComponent<AudioSource>();
		music.musicMenu.clip = new AudioClip("menu", 100f);
		music.soundButton = Scene.Add<AudioSource>("Click", music.transform);

		GameObject root = new GameObject("Menu");
		// With the root inactive, every field can be set before any screen component starts; the
		// root is switched on only after all cross references exist.
		root.SetActive(false);
		menu = Scene.Add<DHMainMenu>("MainMenu", root.transform);
		// Menu buttons form a column at x = -6 (y = 3, 1, -1), so Tap(-6, 1) opens options and
		// Tap(-6, -1) opens help.
		menu.buttonPlay = Scene.Button("Play", -6, 3, root.transform);
		menu.buttonOption = Scene.Button("Option", -6, 1, root.transform);
		menu.buttonHelp = Scene.Button("Help", -6, -1, root.transform);

		// Each screen starts hidden and is shown only when something activates it.
		options = Screen<DHOptionScreen>("Options", root);
		options.buttonBGM = Scene.Button("BGM", -3, 3, options.transform);
		// The options test reads this note as child 0 of BGM and expects it to turn gray when
		// music is off.
		Scene.Button("Note", -3, 3, options.buttonBGM);
		options.buttonSound = Scene.Button("Sound", -3, 1, options.transform);
		Scene.Button("Note", -3, 1, options.buttonSound);
		options.buttonAbout = Scene.Button("About", -3, -1, options.transform);
		options.buttonReset = Scene.Button("Reset", -3, -3, options.transform);
		options.buttonBack = Scene.Button("Back", -1, 3, options.transform);
		options.mainMenu = menu.transform;
		options.animator = options.gameObject.AddComponent<Animator>();

		reset = Screen<DHResetConfirm>("ResetConfirm", root);
		// Reset and help keep colliders rather than transforms for their buttons.
		reset.yesbutton = Scene.Button("Yes", 0, 1, reset.transform).GetComponent<Collider2D>();
		reset.nobutton = Scene.Button("No", 0, -1, reset.transform).GetComponent<Collider2D>();
		reset.camera = camera;
		reset.option = options;
		reset.animator = reset.gameObject.AddComponent<Animator>();
		// Options and reset point at each other: options opens reset, and the reset No button
		// re-enables options.
		options.resetconfirm = reset;

		about = Screen<DHAboutScreen>("About", root);
		about.buttonTwitter = Scene.Button("Twitter", 2, 3, about.transform);
		about.buttonFacebook = Scene.Button("Facebook", 2, 1, about.transform);
		about.buttonBack = Scene.Button("Back", 2, -1, about.transform);
		about.mainMenu = menu.transform;
		options.aboutScreen = about.transform;
		credits = Scene.Add<DHMovingListAbout>("Credits", about.transform);
		credits.movingSpeed = 0.05f;
		credits.list1 = Scene.Add<SpriteRenderer>("List1", credits.transform).transform;
		credits.list2 = Scene.Add<SpriteRenderer>("List2", credits.transform).transform;
		// Both lists get sprites of the same size; the about test expects list2 to sit 15 units
		// below list1.
		credits.list1.GetComponent<SpriteRenderer>().sprite = new Sprite(4f, 10f);
		credits.list2.GetComponent<SpriteRenderer>().sprite = new Sprite(4f, 10f);

		help = Screen<DHHelpScreen>("Help", root);
		help.mainmenu = menu;
		help.animation = Scene.Add<Animation>("Geany", help.transform);
		// The help test turns this first child off to stand in for the end of the hide clip, which
		// lets help close.
		new GameObject("Body").transform.parent = help.animation.transform;
		help.animation.gameObject.AddComponent<DHHelpJinAnim>().helpscreen = help;
		help.buttonNext = Scene.Button("Next", 5, -4, help.transform).GetComponent<Collider2D>();
		Scene.Text("Label", help.buttonNext.transform);
		help.buttonBack = Scene.Button("Prev", 3, -4, help.transform).GetComponent<Collider2D>();
		// Three pages: on index 2 the Next label reads "End".
		help.helpscreens = new Animator[3];
		for (int i = 0; i < 3; i++) {
			help.helpscreens[i] = Scene.Add<Animator>("Page" + i, help.transform);
			help.helpscreens[i].gameObject.AddComponent<DHHelpImage>().helpscreen = help;
		}

		exit = Screen<DHExitConfirm>("Exit", root);
		exit.gameObject.AddComponent<Camera>();
		exit.buttonYes = Scene.Button("Yes", 5, 1, exit.transform);
		exit.buttonNo = Scene.Button("No", 5, -1, exit.transform);
		exit.animator = exit.gameObject.AddComponent<Animator>();
		exit.mainmenuscript = menu;

		menu.optionScreen = options;
		menu.helpScreen = help;
		menu.exitConfirm = exit;
		// Activating once with everything wired, then stepping one frame, runs the screens'
		// start-up before any test input.
		root.SetActive(true);
		Engine.Frame();
	}

	/// <summary>
	/// Adds the component under the root and hides its object right away.
	/// </summary>
	static T Screen<T>(string name, GameObject root) where T : Component {
		T screen = Scene.Add<T>(name, root.transform);
		screen.gameObject.SetActive(false);
		return screen;
	}

	/// <summary>
	/// Taps land on the z = 0 plane, where all buttons are placed.
	/// </summary>
	static void Tap(float x, float y) {
		Engine.Tap(new Vector3(x, y, 0));
	}

	static void OpenOptions() {
		Tap(-6, 1);
		Engine.Frame();
	}

	[Fact]
	public void SplashFadesTheLogoThenFadesToScene7() {
		// Worked trace: counter 40 and 39 frames leave logo alpha at 0.05 and no fade (-1), and
		// SilverKey 2 yields SelectedStage 3; the 40th frame fades to scene 7.
		GameData.SilverKey = 2;
		SpriteRenderer logo = Scene.Add<SpriteRenderer>("Logo");
		DHSplash splash = logo.gameObject.AddComponent<DHSplash>();
		splash.logo = logo;
		splash.counter = 40;
		Engine.Frames(39);
		Assert.Equal(3, GameData.SelectedStage);
		Assert.Equal(0.05f, logo.color.a, 3);
		Assert.Equal(-1, Scene.Faded());
		Engine.Frame();
		Assert.Equal(7, Scene.Faded());
	}

	[Fact]
	public void SplashLoadingLoadsTheMenuAndTheOverlayShowsLoading() {
		// Counter 53: after two frames no level is requested (-1); the third frame requests level
		// 6.
		Scene.Add<DHSplashLoading>("Loading").counter = 53;
		Engine.Frames(2);
		Assert.Equal(-1, Application.requestedLevel);
		Engine.Frame();
		Assert.Equal(6, Application.requestedLevel);

		Transitions overlay = Scene.Add<Transitions>("Overlay");
		new GameObject("Image").transform.parent = overlay.transform;
		GameObject loading = new GameObject("Loading");
		loading.transform.parent = overlay.transform;
		loading.SetActive(false);
		// NextScenes 4 shows the loading child and 7 hides it; with loaded level 8 and NextScenes
		// 5, enableLoading itself requests level 5.
		overlay.NextScenes = 4;
		overlay.enableLoading();
		Assert.True(loading.activeSelf);
		overlay.NextScenes = 7;
		overlay.enableLoading();
		Assert.False(loading.activeSelf);
		Application.loadedLevel = 8;
		overlay.NextScenes = 5;
		overlay.enableLoading();
		Assert.Equal(5, Application.requestedLevel);
	}

	[Fact]
	public void MainMenuOpensItsScreensAndPlays() {
		Tap(-6, 1);
		Assert.True(options.gameObject.activeSelf);
		Assert.False(menu.enabled);
		// While options is open the menu is disabled, so the Help tap does nothing.
		Tap(-6, -1);
		Assert.False(help.gameObject.activeSelf);

		options.gameObject.SetActive(false);
		menu.enabled = true;
		Tap(-6, -1);
		Assert.True(help.gameObject.activeSelf);
		Assert.False(menu.enabled);

		help.gameObject.SetActive(false);
		menu.enabled = true;
		// Escape on the enabled menu opens the exit confirm and disables the menu.
		Engine.Key(KeyCode.Escape);
		Assert.True(exit.gameObject.activeSelf);
		Assert.False(menu.enabled);

		menu.enabled = true;
		// Play requests a fade to scene 2 and plays the click sound.
		Tap(-6, 3);
		Assert.Equal(2, Scene.Faded());
		Assert.True(MusicManager.Instance.soundButton.playCount > 0);
	}

	[Fact]
	public void OptionsToggleSoundAndOpenAboutResetAndBack() {
		OpenOptions();
		Assert.True(MusicManager.Instance.musicMenu.isPlaying);
		// A first BGM tap turns the music flag off and stops the track; a second tap turns the
		// flag back on.
		Tap(-3, 3);
		Assert.False(GameData.IsSoundMusicActive);
		Assert.False(MusicManager.Instance.musicMenu.isPlaying);
		Assert.Equal(Color.gray, options.buttonBGM.GetChild(0).GetComponent<SpriteRenderer>().color);
		Tap(-3, 3);
		Assert.True(GameData.IsSoundMusicActive);
		Assert.Equal(Color.white, options.buttonBGM.GetComponent<SpriteRenderer>().color);
		Tap(-3, 1);
		Assert.False(GameData.IsSoundEffectActive);

		// Reset opens its confirm and disables options rather than hiding it, while About hides
		// options.
		Tap(-3, -3);
		Assert.True(reset.gameObject.activeSelf);
		Assert.False(options.enabled);
		reset.gameObject.SetActive(false);
		options.enabled = true;

		Tap(-3, -1);
		Assert.True(about.gameObject.activeSelf);
		Assert.False(options.gameObject.activeSelf);

		options.gameObject.SetActive(true);
		// Back re-enables the menu and sets the close trigger on options.
		Tap(-1, 3);
		Assert.True(menu.enabled);
		Assert.Contains("close", options.animator.triggers);
	}

	[Fact]
	public void ResetConfirmNoClosesAndYesStartsANewGame() {
		// Worked trace: No keeps Coin at 300 with no fade; Yes zeroes Coin and SilverKey, stops
		// the music and fades to scene 1.
		GameData.Coin = 300;
		GameData.SilverKey = 4;
		OpenOptions();
		Tap(-3, -3);
		Tap(0, -1);
		Assert.True(options.enabled);
		Assert.Contains("close", reset.animator.triggers);
		Assert.Equal(-1, Scene.Faded());
		Assert.Equal(300, GameData.Coin);

		reset.gameObject.SetActive(false);
		Tap(-3, -3);
		Tap(0, 1);
		Assert.Equal(0, GameData.Coin);
		Assert.Equal(0, GameData.SilverKey);
		Assert.False(MusicManager.Instance.musicMenu.isPlaying);
		Assert.Equal(1, Scene.Faded());
	}

	[Fact]
	public void AboutOpensLinksGoesBackAndItsCreditsScrollAndDrag() {
		OpenOptions();
		Tap(-3, -1);
		// Each link button sets Application.openedURL to its own address.
		Tap(2, 3);
		Assert.Equal("https://twitter.com/examplegame", Application.openedURL);
		Tap(2, 1);
		Assert.Equal("https://www.facebook.com/examplegame", Application.openedURL);

		float y = credits.transform.position.y;
		// movingSpeed 0.05 over 10 frames moves the credits up 0.5.
		Engine.Frames(10);
		Assert.Equal(y + 0.5f, credits.transform.position.y, 3);
		Assert.Equal(credits.list1.position.y - 15f, credits.list2.position.y, 3);

		// Pressing at y = 0 and dragging to y = 1 moves the credits up by the same 1 unit.
		Engine.Press(new Vector3(1, 0, 0));
		y = credits.transform.position.y;
		Engine.Drag(new Vector3(1, 1, 0));
		Engine.Release();
		Assert.Equal(y + 1f, credits.transform.position.y, 3);

		// Even after 400 frames of scrolling, at least one list is still on screen.
		Engine.Frames(400);
		Assert.True(credits.list1.GetComponent<Renderer>().IsVisibleFrom(Camera.main) || credits.list2.GetComponent<Renderer>().IsVisibleFrom(Camera.main));

		Tap(2, -1);
		Assert.False(about.gameObject.activeSelf);
		Assert.True(options.gameObject.activeSelf);
	}

	[Fact]
	public void HelpPagesGoNextAndBackAndTheLastSaysEndAndCloses() {
		// Opening help queues the show and idle clips; the first page waits for ShowTextBox before
		// it appears.
		Tap(-6, -1);
		Assert.Equal(new[] { "ShowGeany", "IdleGeany" }, help.animation.queued);
		Assert.False(help.helpscreens[0].gameObject.activeSelf);
		Engine.Frame();
		help.animation.SendMessage("ShowTextBox");
		Assert.True(help.helpscreens[0].gameObject.activeSelf);
		Assert.False(help.buttonBack.gameObject.activeSelf);
		TypogenicText label = help.buttonNext.transform.GetChild(0).GetComponent<TypogenicText>();
		Assert.Equal("Next", label.Text);

		// Each Next tap sets "out" on the current page; ShowNextTutor then shows the following
		// page.
		for (int page = 0; page < 2; page++) {
			Tap(5, -4);
			Assert.Contains("out", help.helpscreens[page].triggers);
			help.helpscreens[page].SendMessage("ShowNextTutor");
		}
		Assert.True(help.helpscreens[2].gameObject.activeSelf);
		Assert.False(help.helpscreens[1].gameObject.activeSelf);
		Assert.Equal("End", label.Text);

		// Prev from the last page steps back to page 1 and restores the "Next" label.
		Tap(3, -4);
		help.helpscreens[2].SendMessage("ShowNextTutor");
		Assert.True(help.helpscreens[1].gameObject.activeSelf);
		Assert.Equal("Next", label.Text);
		Tap(5, -4);
		help.helpscreens[1].SendMessage("ShowNextTutor");

		// Next on the last page sets "outlong", hides the Next button and queues the hide clip
		// last.
		Tap(5, -4);
		Assert.Contains("outlong", help.helpscreens[2].triggers);
		Assert.False(help.buttonNext.gameObject.activeSelf);
		Assert.Equal("HideGeany", help.animation.queued[help.animation.queued.Count - 1]);
		help.animation.transform.GetChild(0).gameObject.SetActive(false);
		Engine.Frame();
		Assert.False(help.gameObject.activeSelf);
		Assert.True(menu.enabled);
		// Opened again, it waits for its show clip and does not close at once.
		Tap(-6, -1);
		Engine.Frame();
		Assert.True(help.gameObject.activeSelf);
	}

	[Fact]
	public void ExitConfirmNoOrEscapeClosesAndYesQuits() {
		// With the exit confirm open, No sets its close trigger, re-enables the menu and does not
		// quit.
		Engine.Key(KeyCode.Escape);
		Tap(5, -1);
		Assert.Contains("close", exit.animator.triggers);
		Assert.True(menu.enabled);
		Assert.False(Application.hasQuit);

		// Clearing the triggers makes the next check see only the close set by Escape.
		exit.animator.triggers.Clear();
		menu.enabled = false;
		Engine.Key(KeyCode.Escape);
		Assert.Contains("close", exit.animator.triggers);
		Assert.True(menu.enabled);

		Tap(5, 1);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void SmallPartsAnchorFadeDisableVoidScreenAndPerformer() {
		Camera.main.orthographicSize = 10;
		ObjectAnchor full = Scene.Add<ObjectAnchor>("Full");
		ObjectAnchor wide = Scene.Add<ObjectAnchor>("Wide");
		wide.scaleOption = ObjectAnchor.ScaleOption.HorizontalScale;
		SpriteRenderer word = Scene.Add<SpriteRenderer>("Word");
		TextFade fade = word.gameObject.AddComponent<TextFade>();
		// With cyclebeforestart 5 and fadeSpeed 0.5, alpha stays 0 after 4 frames, reaches 1 after
		// 7, and stays 1 one frame later.
		fade.cyclebeforestart = 5;
		fade.fadeSpeed = 0.5f;
		Assert.Equal(0f, word.color.a);
		Scene.Add<DHVoidScreen>("Void");
		Engine.Frames(4);
		Assert.Equal(0f, word.color.a);
		Engine.Frames(3);
		Assert.Equal(1f, word.color.a);
		Engine.Frame();
		Assert.Equal(1f, word.color.a);
		// With orthographicSize 10, the default anchor scales every axis to 2, and HorizontalScale
		// scales only x.
		Assert.Equal(new Vector3(2, 2, 2), full.transform.localScale);
		Assert.Equal(new Vector3(2, 1, 1), wide.transform.localScale);
		// The tap on the void screen is checked only for not throwing.
		Tap(0, 0);

		DisableSelf self = Scene.Add<DisableSelf>("Self");
		self.doDisable();
		Assert.False(self.gameObject.activeSelf);

		Pokkt.IPerformer performer = new Pokkt.IOSPerformer();
		// Each of the four performer calls is expected to throw InvalidOperationException.
		Assert.Throws<InvalidOperationException>(() => performer.IsVideoAvailable());
		Assert.Throws<InvalidOperationException>(() => performer.GetVideoVC());
		Assert.Throws<InvalidOperationException>(() => performer.GetPokktSDKVersion());
		Assert.Throws<InvalidOperationException>(() => performer.NotifyNative("show", ""));
	}
}

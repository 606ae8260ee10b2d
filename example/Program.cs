// Plays the engine's part for the game's first scene, the splash: builds it in code, runs its
// frames until the fade is asked for, plays the fade clip's events and prints the scene it opens.
using System;
using UnityEngine;

static class Program {

	static void Main() {
		Engine.Reset();

		GameObject overlay = new GameObject("Transitions");
		overlay.AddComponent<Animator>();
		overlay.AddComponent<Transitions>();
		new GameObject("Image").transform.parent = overlay.transform;
		new GameObject("Loading").transform.parent = overlay.transform;
		Resources.Register("Others/Transitions", overlay);

		GameObject camera = new GameObject("Main Camera");
		Camera.main = camera.AddComponent<Camera>();
		TransitionHandler handler = camera.AddComponent<TransitionHandler>();

		new GameObject("MusicManager").AddComponent<MusicManager>();

		GameObject logo = new GameObject("Logo");
		SpriteRenderer logoRenderer = logo.AddComponent<SpriteRenderer>();
		logoRenderer.sprite = new Sprite(4f, 2f);
		DHSplash splash = logo.AddComponent<DHSplash>();
		splash.logo = logoRenderer;
		splash.counter = 100;

		int frames = 0;
		Animator overlayAnimator = null;
		while (overlayAnimator == null || !overlayAnimator.triggers.Contains("fadein")) {
			Engine.Frame();
			frames++;
			overlayAnimator = FindOverlay(handler);
			if (frames % 20 == 0) {
				Console.WriteLine("frame {0}: logo alpha {1:0.00}", frames, logoRenderer.color.a);
			}
		}
		Console.WriteLine("frame {0}: fade asked, selected stage {1}", frames, GameData.SelectedStage);

		// The fade clip's events, as the engine would call them at its end.
		overlayAnimator.SendMessage("enableLoading");
		overlayAnimator.SendMessage("GotoNextScenes");
		Console.WriteLine("scene asked for: {0}", Application.requestedLevel);
	}

	/// <summary>
	/// The overlay the TransitionHandler made, read from its private field, or null before its Awake.
	/// </summary>
	static Animator FindOverlay(TransitionHandler handler) {
		System.Reflection.FieldInfo field = typeof(TransitionHandler).GetField("transitions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		GameObject overlay = (GameObject)field.GetValue(handler);
		return overlay == null ? null : overlay.GetComponent<Animator>();
	}
}

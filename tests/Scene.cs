// The engine's part for the tests: each test builds its screen in code on the stand-in's one
// scene, then drives it through the host loop.
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene {

	/// <summary>
	/// An empty scene, a new game, a ready video, and a main camera at the origin (size 5, 800x480)
	/// carrying the TransitionHandler with its fade overlay.
	/// </summary>
	public static Camera New() {
		Engine.Reset();
		GameData.main.Reset();
		AdService.videoReady = true;
		GameObject overlay = new GameObject("Transitions");
		overlay.AddComponent<Animator>();
		overlay.AddComponent<Transitions>();
		new GameObject("Image").transform.parent = overlay.transform;
		new GameObject("Loading").transform.parent = overlay.transform;
		Resources.Register("Others/Transitions", overlay);
		Camera camera = Add<Camera>("Main Camera");
		Camera.main = camera;
		camera.gameObject.AddComponent<TransitionHandler>();
		return camera;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent;
		}
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>
	/// A 1x1 sprite with a box collider at (x, y).
	/// </summary>
	public static Transform Button(string name, float x, float y, Transform parent = null) {
		SpriteRenderer sr = Add<SpriteRenderer>(name, parent);
		sr.sprite = new Sprite(1f, 1f);
		sr.gameObject.AddComponent<BoxCollider2D>();
		sr.transform.position = new Vector3(x, y, 0f);
		return sr.transform;
	}

	public static TypogenicText Text(string name, Transform parent = null) {
		return Add<TypogenicText>(name, parent);
	}

	/// <summary>
	/// Plays the fade clip to its end, as the engine would: the scene the TransitionHandler on the
	/// main camera has been asked to fade to, or -1 when no fade was asked.
	/// </summary>
	public static int Faded() {
		GameObject overlay = (GameObject)typeof(TransitionHandler).GetField("transitions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Camera.main.GetComponent<TransitionHandler>());
		if (!overlay.GetComponent<Animator>().triggers.Contains("fadein")) {
			return -1;
		}
		overlay.SendMessage("GotoNextScenes", null, SendMessageOptions.DontRequireReceiver);
		return Application.requestedLevel;
	}
}

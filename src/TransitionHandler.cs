/*
 * Spawns the transitions prefab from Resources and drives it. FadeIn stores the target scene index
 * on the prefab's Transitions component, then fires the animator's fadein trigger. The enum
 * overload passes the member's numeric value as that index.
 */
using UnityEngine;

public class TransitionHandler : MonoBehaviour {

	/// <summary>
	/// Named scene indexes: the main menu and the map.
	/// </summary>
	public enum GameState { GS_SHOP_MISSION = 3, GS_MENU = 6 }

	private GameObject transitions;
	private Animator anim;
	private Transitions transScript;

	void Awake() {

		transitions = (GameObject)Instantiate(Resources.Load("Others/Transitions" , typeof(GameObject)));
		anim = transitions.GetComponent<Animator>();
		transScript = transitions.GetComponent<Transitions>();

	}
	
	void Start() {

		// Replaces the instance created in Awake, so only one instance from this handler remains
		// after start-up.
		if(transitions!=null) {
			Destroy(transitions.gameObject);
		}
		transitions = (GameObject)Instantiate(Resources.Load("Others/Transitions" , typeof(GameObject)));
		anim = transitions.GetComponent<Animator>();
		transScript = transitions.GetComponent<Transitions>();

	}

	public void FadeIn(int nextScenes) {

		transScript.NextScenes = nextScenes;

		anim.SetTrigger("fadein");

	}

	public void FadeIn(GameState nextState) {
		FadeIn((int)nextState);
	}
}

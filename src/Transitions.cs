/*
 * Holds the build index of the scene to load next; GotoNextScenes loads it. enableLoading shows
 * the second child and loads at once when the current scene is 8.
 */
using UnityEngine;

public class Transitions : MonoBehaviour {
	
	private int nextScenes;
	
	public int NextScenes {
		set {this.nextScenes = value; }
		get {return nextScenes;}
	}

	public void GotoNextScenes() {
		
		Application.LoadLevel(NextScenes);
		
	}

	public void enableLoading() {

		transform.GetChild(1).gameObject.SetActive(true);
		
		if(Application.loadedLevel == 8) {
			GotoNextScenes();
		}else if (NextScenes == 7 || Application.loadedLevel == 7) {
			transform.GetChild(1).gameObject.SetActive(false);
		}
		
	}
}

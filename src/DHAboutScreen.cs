/*
 * Runs the about screen's three sprite buttons by hand: while the first mouse button is held, each
 * button under the pointer grows by ten percent, and on release the button under the pointer acts.
 * Two buttons open external pages. The back button and the Escape key both return to the main
 * menu's option screen and hide this object.
 */
using UnityEngine;

public class DHAboutScreen : MonoBehaviour {

	public Transform buttonTwitter;
	public Transform buttonFacebook;
	public Transform buttonBack;

	public Transform mainMenu;
	public Animator animator;


	private Vector3 oriScale = new Vector3(1f, 1f, 1f);
	private Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	private Vector3 worldPos;

	// Use this for initialization
	void Start () {
		worldPos = Vector3.zero;
	}

	
	/// <summary>
	/// Enlarges the button when its 2D collider contains the last pointer position and restores
	/// normal scale otherwise, so dragging off a button undoes the highlight.
	/// </summary>
	void setTapEffect(Transform button){
		if (button.GetComponent<Collider2D>().OverlapPoint(worldPos)){
			button.localScale = zoomScale;
		}else{
			button.localScale = oriScale;
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			close ();
		}
		if(Input.GetMouseButtonUp(0)){
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(buttonTwitter.GetComponent<Collider2D>().OverlapPoint(worldPos)){
				MusicManager.Instance.PlaySoundButton();
				buttonTwitter.localScale = oriScale;
				Application.OpenURL("https://twitter.com/examplegame");
			}else if(buttonFacebook.GetComponent<Collider2D>().OverlapPoint(worldPos)){
				MusicManager.Instance.PlaySoundButton();
				buttonFacebook.localScale = oriScale;
				Application.OpenURL("https://www.facebook.com/examplegame");
			}else if(buttonBack.GetComponent<Collider2D>().OverlapPoint(worldPos)){
				buttonBack.localScale = oriScale;
				close();
			}
		}else if(Input.GetMouseButton(0)){
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			setTapEffect(buttonTwitter);
			setTapEffect(buttonFacebook);
			setTapEffect(buttonBack);
		}
	}

	void close() {
		MusicManager.Instance.PlaySoundButton();
		mainMenu.GetComponent<DHMainMenu>().OpenOptionScreen();
		gameObject.SetActive(false);
	}
}

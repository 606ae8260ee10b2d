/*
 * Turns pointer and Escape input on the main menu into actions. While the button is held, each
 * frame zooms whichever of the three buttons is under the pointer. On release only the first hit
 * acts, in the order play, option, help, after its scale is reset. Escape is checked first and
 * returns, so a release in that same frame is dropped. Opening a screen disables this component,
 * which stops Update until that screen enables it again.
 */
using UnityEngine;

/// <summary>
/// Main menu: play fades to the shop, options and help open their screens, Escape asks to exit.
/// While one of those is open this script is disabled; their close code enables it again.
/// </summary>
public class DHMainMenu : MonoBehaviour {

	public Transform buttonPlay;
	public Transform buttonOption;
	public Transform buttonHelp;

	public DHOptionScreen optionScreen;
	public DHHelpScreen helpScreen;
	public DHExitConfirm exitConfirm;

	private Vector3 oriScale = new Vector3(1f, 1f, 1f);
	private Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	private Vector3 worldPos;

	void Start () {
		MusicManager.Instance.PlayMusicMenu();
	}

	public void OpenOptionScreen () {
		optionScreen.gameObject.SetActive(true);
		enabled = false;
	}

	void open (GameObject screen) {
		screen.SetActive(true);
		enabled = false;
	}

	/// <summary>
	/// Reads worldPos, so Update must set it before calling; Collider2D.OverlapPoint uses only its
	/// x and y.
	/// </summary>
	void setTapEffect (Transform button) {
		if (button.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
			button.localScale = zoomScale;
		} else {
			button.localScale = oriScale;
		}
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			MusicManager.Instance.PlaySoundButton();
			open(exitConfirm.gameObject);
			return;
		}
		if (Input.GetMouseButtonUp(0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (buttonPlay.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				buttonPlay.localScale = oriScale;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(2);
			} else if (buttonOption.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				buttonOption.localScale = oriScale;
				OpenOptionScreen();
			} else if (buttonHelp.GetComponent<Collider2D>().OverlapPoint(worldPos)) {
				MusicManager.Instance.PlaySoundButton();
				buttonHelp.localScale = oriScale;
				open(helpScreen.gameObject);
			}
		} else if (Input.GetMouseButton(0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			setTapEffect(buttonPlay);
			setTapEffect(buttonOption);
			setTapEffect(buttonHelp);
		}
	}
}

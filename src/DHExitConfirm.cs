/*
 * Drives an exit confirmation dialog. Holding the first mouse button enlarges whichever of the yes
 * and no buttons lies under the pointer, and releasing quits the application on yes or closes the
 * dialog on no. Pointer positions are converted with the Camera component on this same object.
 */
using UnityEngine;
public class DHExitConfirm : MonoBehaviour {

	public DHMainMenu mainmenuscript;
	public Transform buttonYes;
	public Transform buttonNo;

	public Animator animator;

	private Vector3 oriScale = new Vector3(1f,1f,1f);
	private Vector3 zoomScale = new Vector3(1.1f,1.1f,1.1f);
	private Vector3 worldpos;


	/// <summary>
	/// Fires the animator's close trigger and re-enables the main menu script; both Escape and the
	/// no button end up here.
	/// </summary>
	void close(){
		MusicManager.Instance.PlaySoundButton();
		animator.SetTrigger("close");
		mainmenuscript.enabled = true;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			close ();
		}
		if (Input.GetMouseButtonUp(0)){
			worldpos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			if(buttonYes.GetComponent<Collider2D>().OverlapPoint(worldpos)){
				MusicManager.Instance.PlaySoundButton();
				Application.Quit();
			}else if(buttonNo.GetComponent<Collider2D>().OverlapPoint(worldpos)){
				MusicManager.Instance.PlaySoundButton();
				buttonNo.transform.localScale = oriScale;
				close();
			}
		}else if(Input.GetMouseButton(0)){
			worldpos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			if(buttonYes.GetComponent<Collider2D>().OverlapPoint(worldpos)){
				buttonYes.localScale= zoomScale;
			}else{
				buttonYes.localScale = oriScale;
			}
			if(buttonNo.GetComponent<Collider2D>().OverlapPoint(worldpos)){
				buttonNo.localScale= zoomScale;
			}else{
				buttonNo.localScale = oriScale;
			}
		}
	}
}

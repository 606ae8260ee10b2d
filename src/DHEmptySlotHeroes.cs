/*
 * Acts as a modal panel over the hero-picking screen: while it is enabled, the four pick-heroes
 * scripts are switched off so they ignore input. Closing switches them back on and fires the
 * animator's close trigger. Pressing Escape, or releasing the mouse over the OK button, closes the
 * panel.
 */
using UnityEngine;

public class DHEmptySlotHeroes : MonoBehaviour {

	public Transform buttonok;
	public Animator animator;
	public DHPickHeroesUI pickheroesui;
	public DHPickHeroesBox pickheroesbox;
	public DHPickHeroesSelectedBox pickheroesselectedbox;
	public DHPickHeroesList pickheroeslist;

	private Vector3 worldpos;
	readonly Vector3 zoomScale = new Vector3(1.1f,1.1f,1.1f);
	readonly Vector3 oriScale = new Vector3(1.0f,1.0f,1.0f);

	/// <summary>
	/// Runs every time the panel becomes active, so each reopening blocks the screen underneath
	/// again.
	/// </summary>
	void OnEnable () {
		
		pickheroesui.enabled = false;
		pickheroesbox.enabled = false;
		pickheroesselectedbox.enabled = false;
		pickheroeslist.enabled = false;
		
	}

	void close () {

		pickheroesui.enabled = true;
		pickheroesbox.enabled = true;
		pickheroesselectedbox.enabled = true;
		pickheroeslist.enabled = true;
		animator.SetTrigger("close");

	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			close();
		}

		if (Input.GetMouseButtonUp(0)) {
			worldpos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			// The button is set back to normal size before closing so it is not left enlarged.
			if(buttonok.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
				buttonok.localScale = oriScale;
				close();
				
			}

		} else if (Input.GetMouseButton(0)) {

			worldpos = GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			if(buttonok.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
				buttonok.localScale = zoomScale;
			}
			else {
				buttonok.localScale = oriScale;
			}

		}
	}

}

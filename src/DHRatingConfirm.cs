using UnityEngine;

/// <summary>
/// Asks the player to rate the game; shown by DHShopInfo. Yes opens the store page and the prompt
/// is not asked again; no just closes. The shop info and the hero page are held while it is open.
/// </summary>
public class DHRatingConfirm : MonoBehaviour
{
	private readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	private readonly Vector3 oriScale = new Vector3(1f, 1f, 1f);

	public Transform yesbutton;
	public Transform nobutton;
	public Animator animator;
	public DHShopInfo shopinfo;
	public DHSlotHeroes slotheroes;

	private Vector3 worldpos;

	private void OnEnable() {
		shopinfo.enabled = false;
		slotheroes.enabled = false;
	}

	private void buttonHoverEffect(Transform button) {
		if (button.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
			button.localScale = this.zoomScale;
		}
		else {
			button.localScale = this.oriScale;
		}
	}

	private void close () {
		MusicManager.Instance.PlaySoundButton();
		animator.SetTrigger("close");
		shopinfo.enabled = true;
		slotheroes.enabled = true;
	}

	private void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			this.close();
		}

		if (Input.GetMouseButtonUp(0))
		{
			this.worldpos = this.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			if (this.yesbutton.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
				this.yesbutton.localScale = this.oriScale;
				GameData.main.IsBeenRate = true;
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegame");
				this.close();
			}
			else if (this.nobutton.GetComponent<Collider2D>().OverlapPoint(worldpos)) {
				this.nobutton.localScale = this.oriScale;
				this.close();
			}
		}
		else if (Input.GetMouseButton(0)) {
			this.worldpos = this.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);

			this.buttonHoverEffect(this.yesbutton);
			this.buttonHoverEffect(this.nobutton);
		}
	}
}

/*
 * Runs the yes/no popup for unlocking one hero. DHSlotHeroes assigns BoxHeroes before activating
 * it, which fills _boxheroes and the price text that Update relies on. Yes with enough diamonds
 * spends the price, unlocks the hero, refreshes the shop's diamond count and shows the unlocked
 * popup; short of diamonds it shows the not-enough popup instead. No and Escape play the close
 * trigger and re-enable the shop info and the hero page.
 */
using UnityEngine;

/// <summary>
/// Asks before a hero is unlocked with diamonds; opened by DHSlotHeroes, which it gives back on
/// close.
/// </summary>
public class DHUnlockConfirm : MonoBehaviour
{
	private readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	private readonly Vector3 oriScale = new Vector3(1f, 1f, 1f);

	public Transform yesbutton;
	public Transform nobutton;
	public TypogenicText textprice;
	public Animator animator;
	public DHShopInfo shopinfo;
	public DHSlotHeroes slotheroes;
	public DHHeroesUnlocked heroesunlocked;
	public DHNotEnoughDiamond notenoughdiamond;

	private Vector3 worldpos;
	private DHBoxHeroes _boxheroes;

	/// <summary>
	/// The hero asked about; setting it shows its unlock price.
	/// </summary>
	public DHBoxHeroes BoxHeroes
	{
		get
		{
			return this._boxheroes;
		}
		set
		{
			this._boxheroes = value;
			this.textprice.Text = this._boxheroes.price.ToString();
		}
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
				MusicManager.Instance.PlaySoundButton();
				this.yesbutton.localScale = this.oriScale;
				// Either popup shown here gives the shop back when it closes.
				if (GameData.Diamond >= this._boxheroes.price) {
					// The check is inclusive: with 120 diamonds and a price of 100, 20 remain; at
					// a price of 150 nothing is spent and the not-enough popup opens.
					GameData.Diamond -= this._boxheroes.price;
					GameData.HeroUnlocked[this._boxheroes.index] = true;
					shopinfo.setDiamond();
					this.heroesunlocked.UnlockConfirm = this;
					// Activates heroesunlocked's grandparent, not heroesunlocked itself.
					this.heroesunlocked.transform.parent.parent.gameObject.SetActive(true);
				}
				else {
					this.notenoughdiamond.unlockconfirm = this;
					this.notenoughdiamond.gameObject.SetActive(true);
				}
				// Hidden directly rather than through close, so the shop info and the hero page
				// stay disabled while the next popup is up.
				this.gameObject.SetActive(false);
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

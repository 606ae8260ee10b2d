/*
 * Runs the yes/no popup for upgrading one hero with coins. DHSlotHeroes calls setData before
 * activating it, which stores the box and shows its upgradePrice. Yes with enough coins spends the
 * price, raises the hero's level in GameData, refreshes the box and the shop's coin count, spawns
 * an upgrade effect on the box and shows the upgraded popup; short of coins it shows the
 * not-enough popup. No and Escape play the close trigger and re-enable the shop info and the hero
 * page.
 */
using UnityEngine;

/// <summary>
/// Asks before a hero is upgraded with coins; opened by DHSlotHeroes, which it gives back on close.
/// </summary>
public class DHUpgradeConfirm : MonoBehaviour
{
	private readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);
	private readonly Vector3 oriScale = new Vector3(1f, 1f, 1f);

	public Transform yesbutton;
	public Transform nobutton;
	public TypogenicText textprice;
	public Animator animator;
	public DHShopInfo shopinfo;
	public DHSlotHeroes slotheroes;
	public DHBoxHeroes boxheroes;
	public DHHeroesUpgraded heroesupgraded;
	public DHNotEnoughCoin notenoughcoin;
	public DHUpgradeEffect upgradeeffect;

	private Vector3 worldpos;

	public void setData(DHBoxHeroes boxheroes) {
		this.boxheroes = boxheroes;
		this.textprice.Text = boxheroes.upgradePrice.ToString();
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
				if (GameData.Coin >= this.boxheroes.upgradePrice) {
					// The check is inclusive: with 500 coins and an upgradePrice of 300, 200
					// remain and the level goes from 2 to 3; with 250 coins nothing changes.
					GameData.Coin -= this.boxheroes.upgradePrice;
					GameData.HeroLevel[this.boxheroes.index]++;
					this.boxheroes.InitData();
					shopinfo.setCoin();
					// Clones the upgradeeffect object at the box's position and parents the clone
					// to the box; the original is left as it is.
					GameObject effect = Instantiate(this.upgradeeffect.gameObject, this.boxheroes.transform.position, Quaternion.identity) as GameObject;
					effect.transform.parent = this.boxheroes.transform;
					effect.SetActive(true);
					this.heroesupgraded.setData(this);
					this.heroesupgraded.transform.parent.parent.gameObject.SetActive(true);
				}
				else {
					this.notenoughcoin.BoxHeroes = this.boxheroes;
					this.notenoughcoin.gameObject.SetActive(true);
				}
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

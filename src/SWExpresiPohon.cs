/*
 * Shows one set of sprites on a tower according to its health, with the health range split into
 * equal stages. Each stage's sprites are active only while health lies in that stage's band, and
 * that stage's clip plays when they are turned on. Thresholds are computed once, on the first
 * FixedUpdate outside Pause and GetRady, so the maxHealth read then is kept. Visibility is updated
 * only when health differs from the last value seen.
 */
using UnityEngine;

public class SWExpresiPohon : MonoBehaviour {

	public SWTower towere;
	/// <summary>
	/// Stage 0 is shown at the highest health; later stages are shown at lower health.
	/// </summary>
	public Bentuk[] bentuk;

	public Effect efeksuarae;

	[System.Serializable]
	public struct Bentuk{
		public SpriteRenderer[] spriteRenderere;
	}

	private float[] thresholds;
	private bool wesInit;

	void Start () {
		// Has one more entry than there are stages, so the last stage also has a lower bound.
		thresholds = new float[bentuk.Length + 1];
	}

	float lastHealth;

	void FixedUpdate () {

		if (towere.gameManager.gameState == SWGameManager.GameState.Pause
		    || towere.gameManager.gameState == SWGameManager.GameState.GetRady) {
			// While paused or getting ready, lastHealth follows health, so damage taken in these
			// states causes no switch after play resumes.
			this.lastHealth = towere.curHealth;
		}
		else {

			if (!this.wesInit) {
				for (int i = 0; i <= this.bentuk.Length; i++) {
					if (i == 0) {
						this.thresholds[i] = towere.maxHealth;
					} else {
						// With 4 stages and maxHealth 100, the thresholds are 100, 75, 50, 25 and
						// 0. Stage i shows when health is in (thresholds[i+1], thresholds[i]]. At
						// health 0 or below, no stage shows.
						this.thresholds[i] = ((float) (this.bentuk.Length - i) / this.bentuk.Length) * towere.maxHealth;
					}
				}
				this.wesInit = true;
			}

			if (this.lastHealth != towere.curHealth) {
				for (int i = 0; i < this.bentuk.Length; i++) {
					if (towere.curHealth > this.thresholds [i + 1] 
						&& towere.curHealth <= this.thresholds [i]) {
						for (int a = 0; a < this.bentuk [i].spriteRenderere.Length; a++) {
							this.bentuk [i].spriteRenderere [a].gameObject.SetActive (true);
							// The clip index equals the stage index; the clip is played once for
							// each renderer in the stage being shown.
							efeksuarae.PlaySingleAudioClipIndex (i);
						}
					} else {
						for (int a = 0; a < this.bentuk [i].spriteRenderere.Length; a++) {
							this.bentuk [i].spriteRenderere [a].gameObject.SetActive (false);
						}
					}
				}
				this.lastHealth = towere.curHealth;

			}
		}
	}



}

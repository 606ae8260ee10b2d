/*
 * Deals one burst of damage to enemy heroes and enemy base towers inside an area on the first
 * FixedUpdate after `ActivateCollider`. Each target loses a percentage of its own maxHealth,
 * divided by the game manager's jumlahMeteor. For example, PresentageDamage 30 with jumlahMeteor 3
 * gives 10 percent, so a hero with maxHealth 200 takes 20.
 */
using UnityEngine;

public class SuperWeapon : MonoBehaviour {

	public SWGameManager gameManager;

	public BoxArea2D area;

	public float PresentageDamage;

	public int maxTarget;

	Collider2D[] colliders;

	SWTower targetTower;

	SWHero targetHero;


	// Use this for initialization
	void Start () {
		// The buffer size caps how many colliders are hit per activation.
		colliders = new Collider2D[maxTarget];
	}

	bool aktif;

	public void ActivateCollider () {
		this.aktif = true;
	}


	void FixedUpdate () {

		if (this.aktif) {
			// Fills the preallocated buffer and returns how many entries are valid.
			int jumlahKena = area.OverlapAreaNonAlloc (this.colliders);
			if (jumlahKena > 0) {
				for (int i = 0; i < this.colliders.Length && i < jumlahKena; i++){
					this.targetHero = this.colliders [i].GetComponent<SWHero> ();

					if (this.targetHero != null) {
						if (this.targetHero.gameObject.layer == LayerMask.NameToLayer ("Enemy")) {
							float percent = this.PresentageDamage / this.gameManager.jumlahMeteor;

							float damage = percent * this.targetHero.maxHealth / 100f;

							this.targetHero.AttackMe(damage, 2.0f);
						}
					} else {
						this.targetTower = this.colliders [i].GetComponent<SWTower> ();

						if (this.targetTower != null) {
							if (this.targetTower.gameObject.layer == LayerMask.NameToLayer ("EnemyBase")) {
								float percent = this.PresentageDamage / this.gameManager.jumlahMeteor;

								float damage = percent * this.targetTower.maxHealth / 100f;

								// Tower damage is truncated to an int, e.g. 12.7 becomes 12.
								this.targetTower.AttackMe((int) damage);
							}
						}
					}
				}
			} 
			// Cleared after one pass, so each activation deals damage only once.
			this.aktif = false;

		} 


	}


}

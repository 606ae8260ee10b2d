/*
 * Tower agent that marks friendly heroes inside its area as home and reports damage on its own
 * side to the game manager. When its health reaches zero it spawns a death effect, tells the
 * manager which side's tower fell, and destroys itself.
 */
using UnityEngine;

public class SWTower : SWAgent {
	public SWGameManager gameManager;
	public Effect dieEffect;

	private bool sudah = false;
	protected override void AgentEnter( SWAgent agent ) {
		if(agent is SWHero)
			if(agent.isEnemy == isEnemy)
				(agent as SWHero).isInHome = true;
		}
	protected override void AgentExit( SWAgent agent ) {
		if(agent is SWHero)
			if(agent.isEnemy == isEnemy)
				(agent as SWHero).isInHome= false;
	}

	public override void AttackMe (float damage) {
		// sudah blocks further hits once destruction has begun.
		if(sudah)return;
		base.AttackMe (damage);
		if( !isEnemy ) {
			// Reports the fraction of health lost: 30 of 100 health left reports 0.7.
			gameManager.TowerHurt(1f-curHealth/maxHealth);
		}
		if(curHealth <= 0) {
			if(dieEffect)		
			{
				GameObject instance = Instantiate(dieEffect.gameObject, transform.position, Quaternion.identity) as GameObject;
				instance.SetActive(true);
				instance.transform.parent = transform.parent;
			}

			sudah = true;
			Hancurkan();
		}
	}

	void Hancurkan()
	{
		if( !isEnemy ) {
			gameManager.MenujuKehancuran(false);
		}
		else
			gameManager.MenujuKehancuran(true);
				
		DestroyObject(gameObject);
	}

	void Start () {
		if(!gameManager)gameManager = GetComponentInParent<SWGameManager>();
	}

	protected override void FixedUpdate() {}		
}

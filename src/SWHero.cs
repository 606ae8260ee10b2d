using UnityEngine;

/// <summary>
/// A summoned ghost: walks toward the other side's base while no opponent is in range, and attacks
/// the first one that is. The player's heroes walk right, the enemy's left.
/// </summary>
public class SWHero : SWAgent {
	public SWGameManager gameManager;
	public SWHeroBehaviour behaviour;
	/// <summary>
	/// Fired at the opponent on each attack when set; without it the hit lands at once.
	/// </summary>
	public SWBullet bullet;
	public SWUITextDamage textDamage;
	public Effect dieEffect;
	public float damage;
	public float knockPower;
	public float moveSpeed;
	public bool isInHome;

	private bool mati = false;

	protected override void Awake() {
		base.Awake();
		behaviour.OnAttack = OnAttack;
	}

	void Start () {
		if(!gameManager)gameManager = GetComponentInParent<SWGameManager>();
	}

	float Arah() {
		return isEnemy ? -1f : 1f;
	}

	protected override void FixedUpdate() {
		base.FixedUpdate();
		if(gameManager.gameState != SWGameManager.GameState.Battle) {
			behaviour.DoIdle();
			return;
		}
		if(opp.Count > 0) {
			behaviour.DoAttack();
		}
		else {
			behaviour.DoWalk();
			// Distance per physics step is moveSpeed/100, as for the bullets.
			transform.position += new Vector3(Arah() * moveSpeed / 100f, 0f, 0f);
		}
	}

	/// <summary>
	/// Called through the attack clip's event: shoots or hits the first opponent in range.
	/// </summary>
	void OnAttack() {
		if(opp.Count == 0 || !opp[0]) return;
		SWAgent target = opp[0];
		if(bullet) {
			SWBullet instance = Instantiate(bullet, transform.position, Quaternion.identity) as SWBullet;
			instance.isEnemy = isEnemy;
			instance.damage = damage;
			instance.knockPower = knockPower;
			instance.target = target.transform.position;
			instance.transform.parent = transform.parent;
			instance.gameObject.SetActive(true);
		}
		else if(target is SWHero) {
			(target as SWHero).AttackMe(damage, knockPower);
		}
		else {
			target.AttackMe(damage);
		}
	}

	public void AttackMe(float damage, float knockPower) {
		if(mati)return;
		AttackMe(damage);
		// A hero at its own base is not pushed out of it.
		if(!isInHome) {
			transform.position -= new Vector3(Arah() * knockPower / 10f, 0f, 0f);
		}
		if(textDamage) {
			SWUITextDamage text = Instantiate(textDamage, transform.position, Quaternion.identity) as SWUITextDamage;
			text.transform.parent = transform.parent;
			text.GetComponent<TypogenicText>().Text = ((int)damage).ToString();
			text.gameObject.SetActive(true);
		}
		if(curHealth <= 0) {
			mati = true;
			if(isEnemy)gameManager.kills++;
			if(dieEffect) {
				GameObject instance = Instantiate(dieEffect.gameObject, transform.position, Quaternion.identity) as GameObject;
				instance.SetActive(true);
				instance.transform.parent = transform.parent;
			}
			Destroy(gameObject);
		}
	}
}

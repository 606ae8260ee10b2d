/*
 * Moves a projectile straight toward a fixed target point. Once its own collider touches an agent
 * of the other side, it damages one opponent from those tracked by triggerArea and destroys
 * itself. The triggerArea enter and exit callbacks fill and drain the opponent list, while
 * OnTriggerEnter2D only sets the hit flag that FixedUpdate acts on.
 */
using UnityEngine;
using System.Collections.Generic;

[DisallowMultipleComponent]
[RequireComponent (typeof(BoxCollider2D))]
public class SWBullet : MonoBehaviour {
	public SWTriggerEvent2D triggerArea;
	public TrailRenderer trail;
	public Effect hitEffect;
	public bool isEnemy;
	public float damage;
	public float knockPower;
	public float moveSpeed;
	public Vector3 target;

	private List<SWAgent> opp = new List<SWAgent>();
	private TrailRenderer trailTrans;
	bool masuk;

	void AgentEnter( SWAgent agent ) {
		if( isEnemy == agent.isEnemy ) return;
		// Only opposite-side agents are kept, and each one at most once.
		if( !opp.Contains( agent ) ) opp.Add( agent );
	}

	void AgentExit( SWAgent agent ) {
		opp.Remove( agent );
	}

	void Awake() {
		if( triggerArea ) {
			triggerArea.triggerEnter = delegate( Collider2D c ) {
				SWAgent agent = c.GetComponent<SWAgent>();
				if( agent && !Equals(agent) )
					AgentEnter( agent );
			};
			triggerArea.triggerExit = delegate( Collider2D c ) {
				SWAgent agent = c.GetComponent<SWAgent>();
				if( agent && !Equals(agent) )
					AgentExit( agent );
			};
		}		
	}

	void Start () {
		if (trail) {
			trailTrans = Instantiate (trail, transform.position, Quaternion.identity) as TrailRenderer;
			trailTrans.gameObject.SetActive (true);
			// The trail is parented to the bullet's parent rather than to the bullet, so
			// destroying the bullet does not take the trail with it.
			trailTrans.transform.parent = transform.parent;
			trailTrans.autodestruct = true;
		}
		transform.localScale = Vector3.one;
		Vector3 direction = target - transform.position;
		// Rotates the bullet to face the target; for example, a direction of (0, 1) gives Atan2 of
		// 90 degrees.
		transform.eulerAngles = new Vector3 (0, 0, Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg);
	}

	void FixedUpdate() {
		if( masuk ) {
			if( opp.Count > 0 ) {
				for( int i = 0 ; i < opp.Count ; i++ ) {
					// Stepping i back after RemoveAt keeps the next element from being skipped. A
					// destroyed opponent sent no exit, so it leaves here too.
					if( opp[i] == null || !opp[i].enabled || !opp[i].gameObject.activeSelf || !opp[i].gameObject.activeInHierarchy ) {
						opp.RemoveAt(i);
						i--;
					}
				}

				// Heroes take priority: only the first live hero is hit, and a tower is hit only
				// when no hero remains in the list.
				bool found = false;
				for( int i = 0 ; i < opp.Count ; i++ )
				{
					if( opp[i] is SWHero )
					{
						(opp[i] as SWHero).AttackMe( damage, knockPower );
						found = true;
						break;
					}
				}
				if(!found)
				{
					for( int i = 0 ; i < opp.Count ; i++ )
					{
						if( opp[i] is SWTower )
						{
							(opp[i] as SWTower).AttackMe( damage );
							break;
						}
					}
				}
			}
			if( hitEffect != null ) {
				GameObject instance = Instantiate( hitEffect.gameObject, transform.position, Quaternion.identity ) as GameObject;
				instance.SetActive(true);
			}
			DestroyObject(gameObject);
		}
		else {
			if (transform.position == target) 
			{
				DestroyObject (gameObject);
			}
			else
			{
				// Each physics step advances moveSpeed/100 units, so a moveSpeed of 50 moves 0.5
				// units per step until the target position is reached exactly.
				transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed/100);

				if (trailTrans)
				{
					trailTrans.transform.position = transform.position;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collidere) {
		SWAgent sw = collidere.GetComponent<SWAgent> ();
		if(sw != null)
		if( sw.isEnemy != isEnemy ) masuk = true;
	}	
}

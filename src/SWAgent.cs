using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A body on the battlefield, hero or tower: its side, its health, and the opposing agents inside
/// its trigger area.
/// </summary>
public class SWAgent : MonoBehaviour {
	public SWTriggerEvent2D triggerArea;
	public bool isEnemy;
	public float curHealth;
	public float maxHealth;

	/// <summary>
	/// Opposing agents currently inside triggerArea, in the order they came in.
	/// </summary>
	protected List<SWAgent> opp = new List<SWAgent>();

	protected virtual void AgentEnter( SWAgent agent ) {
		if( isEnemy == agent.isEnemy ) return;
		if( !opp.Contains( agent ) ) opp.Add( agent );
	}

	protected virtual void AgentExit( SWAgent agent ) {
		opp.Remove( agent );
	}

	protected virtual void Awake() {
		curHealth = maxHealth;
		if( triggerArea ) {
			triggerArea.triggerEnter = delegate( Collider2D c ) {
				SWAgent agent = c.GetComponent<SWAgent>();
				// The agent's own body inside its own area is not counted.
				if( agent && agent != this )
					AgentEnter( agent );
			};
			triggerArea.triggerExit = delegate( Collider2D c ) {
				SWAgent agent = c.GetComponent<SWAgent>();
				if( agent && agent != this )
					AgentExit( agent );
			};
		}
	}

	public virtual void AttackMe( float damage ) {
		curHealth -= damage;
	}

	protected virtual void FixedUpdate() {
		// Opponents that died or were hidden leave the list.
		for( int i = 0 ; i < opp.Count ; i++ ) {
			if( !opp[i] || !opp[i].gameObject.activeInHierarchy ) {
				opp.RemoveAt(i);
				i--;
			}
		}
	}
}

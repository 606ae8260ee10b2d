/*
 * Turns every collider on its object into a trigger and forwards enter and exit events to the
 * assigned delegates. It ignores other SWTriggerEvent2D objects, so sensor areas do not report one
 * another.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider2D))]
public sealed class SWTriggerEvent2D : MonoBehaviour {
	public delegate void TriggerEvent( Collider2D c );
	public TriggerEvent triggerEnter;
	public TriggerEvent triggerExit;
	
	void Awake() {
		Collider2D[] c = gameObject.GetComponents<Collider2D>();
		for(int i = 0 ; i < c.Length;i++)
			c[i].isTrigger = true;
	}
	
	void OnTriggerEnter2D( Collider2D c ) {
		if(c.GetComponent<SWTriggerEvent2D> ()) return;
		if( triggerEnter != null )
			triggerEnter(c);
	}
	
	void OnTriggerExit2D( Collider2D c ) {
		if(c.GetComponent<SWTriggerEvent2D> ()) return;
		if( triggerExit != null )
			triggerExit(c);
	}

}

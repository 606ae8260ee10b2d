/*
 * Moves this object jarak units up at speed per fixed step, then destroys it on arrival; the
 * target's z is 0.
 */
using UnityEngine;

public class SWUITextDamage : MonoBehaviour {

	public float jarak;
	public float speed;
	private Vector3 target;

	// Use this for initialization
	void Start () {
		target = new Vector2(transform.position.x,transform.position.y+jarak);
	}
	
	void FixedUpdate () {
		transform.position = Vector3.MoveTowards(transform.position,target,speed);
		if(transform.position==target){
			Destroy(gameObject);
		}
	}
}

/*
 * Destroys its own game object when DestroyMe is called.
 */
using UnityEngine;

public class DHUpgradeEffect : MonoBehaviour {

	private void DestroyMe () {
		Destroy (this.gameObject);
	}
	
}

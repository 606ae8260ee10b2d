/*
 * Deactivates this whole GameObject when doDisable is called.
 */
using UnityEngine;

public class DisableSelf : MonoBehaviour {

	public void doDisable () {
		gameObject.SetActive (false);
	}

}

/*
 * Shows the flag object only when isCompleted is set; calling setFlag applies the value again.
 */
using UnityEngine;

public class DHStagePath : MonoBehaviour {

	public bool isCompleted;
	public Transform bendera;

	// Use this for initialization
	void Start () {
	
		setFlag();

	}

	public void setFlag() {
		bendera.gameObject.SetActive(isCompleted);
	}
}

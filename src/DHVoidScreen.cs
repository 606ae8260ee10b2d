/*
 * Holds only empty Unity hooks, so adding it to an object adds no behavior.
 */
using UnityEngine;

public class DHVoidScreen : MonoBehaviour {
	
	void Start () {
	}
	
	void OnEnable() {
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0))
		{
		}
		
	}


	
}

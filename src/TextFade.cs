/*
 * Fades a sprite in from fully transparent. After cyclebeforestart fixed steps, alpha rises by
 * fadeSpeed on each step until it reaches 1. With the default values it waits 100 steps and then
 * fades in over about 100 more.
 */
using UnityEngine;

public class TextFade : MonoBehaviour {

	public int cyclebeforestart = 100;
	public float fadeSpeed = 0.01f;

	private bool isDone;

	void Awake () {
		Color tempColor = GetComponent<SpriteRenderer>().color;
		tempColor.a = 0f;
		GetComponent<SpriteRenderer>().color = tempColor;

	}

	void Start () {

		isDone = false;

	}
	
	void FixedUpdate () {

		if(!isDone) {

			cyclebeforestart--;
			if(cyclebeforestart <= 0) {

				Color tempColor = GetComponent<SpriteRenderer>().color;

				tempColor.a += fadeSpeed;
				GetComponent<SpriteRenderer>().color = tempColor;

				if(tempColor.a >= 1f) {

					isDone = true;

				}

			}

		}

	}
}

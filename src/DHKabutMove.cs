/*
 * Scrolls this object sideways by movingSpeed every frame and leapfrogs its two sprites, kabut1
 * and kabut2, so the strip keeps repeating once one has left the camera view.
 */
using UnityEngine;
public class DHKabutMove : MonoBehaviour {

	public float movingSpeed;
	public Transform kabut1;
	public Transform kabut2;
	private Vector3 tempPos;

	// Use this for initialization
	void Start () {
		setKabut2OnNext ();
	}
	
	void setKabut2OnNext(){
		tempPos = kabut2.position;
		// Places kabut2 one kabut1 width behind kabut1, against the motion: with kabut1 at x 0,
		// width 20 and positive speed, kabut2 lands at x -20.
		tempPos.x = kabut1.position.x - kabut1.GetComponent<Renderer>().bounds.size.x * (movingSpeed < 0 ? -1 : 1);
		kabut2.position = tempPos;
	}

	void setKabut1OnNext(){
		tempPos = kabut1.position;
		tempPos.x = kabut2.position.x - kabut1.GetComponent<Renderer>().bounds.size.x * (movingSpeed < 0 ? -1 : 1);
		kabut1.position = tempPos;
	}

	void Update () {
		transform.Translate(movingSpeed, 0f, 0f);
		if (!kabut1.GetComponent<Renderer>().IsVisibleFrom(Camera.main) && (kabut1.position.x > 0f && movingSpeed > 0f || kabut1.position.x < 0f && movingSpeed < 0f)){
			setKabut1OnNext();
		}else if (!kabut2.GetComponent<Renderer>().IsVisibleFrom(Camera.main)){
			if (kabut2.position.x > 0f && movingSpeed > 0f || kabut2.position.x < 0f && movingSpeed < 0f){
				setKabut2OnNext();
			}
		}
	}
}

/*
 * Steps through a scripted tutorial over the map screen, with map input and camera control off
 * until it finishes. Each SetIndex call shows one step and stores the next one in nextindex, so
 * the steps run in the order 0, 4, 5, 1, 2, 3 rather than in numeric order. After step 3 hides the
 * guide, nextindex is -1 and Update waits for the first child to become inactive. It then runs the
 * default branch, which records completion, restores input and destroys the tutorial objects and
 * this object.
 */
using UnityEngine;

public class DHMapTutor : MonoBehaviour {

	public DHMapUI mapui;
	public DHCameraControl cameracontrol;

	public DHTutorSWCopy tutorobject;
	public GameObject zoomglow;
	public GameObject[] tutorComponent;

	private int nextindex;

	void Start () {

		InitTutorial();

	}

	private void InitTutorial() {

		SetIndex(0);

	}

	public void DoNext() {

		SetIndex(nextindex);

	}

	public void SetIndex(int index) {

		switch(index) {
	
		case 0:
			cameracontrol.enabled = false;
			mapui.enabled = false;
			zoomglow.gameObject.SetActive(false);
			tutorobject.ShowGeany();
			tutorobject.SetText("What?? Why i'm show up again?!! I'm rather sleepy right now!");
			nextindex = 4;
			break;
		case 1:
			zoomglow.gameObject.SetActive(true);
			tutorobject.SetText("You can zoom in and zoom out the view with that button..");
			nextindex = 2;
			break;
		case 2:
			zoomglow.gameObject.SetActive(false);
			tutorobject.SetText("Ok, that's all buddy.. Fight them all!! Hohohohoho..");
			nextindex = 3;
			break;
		case 3:
			tutorobject.HideGeany();
			nextindex = -1;
			break;
		case 4:
			tutorobject.SetText("Just kidding, I'm not angry.. It's my job to guide you, young man.. Hohohohoho...");
			nextindex = 5;
			break;
		case 5:
			tutorobject.SetText("This is the map! You can select the area you want to explore..");
			nextindex = 1;
			break;
		default:
			GameData.main.IsMapTutorDone = true;
			mapui.enabled = true;
			cameracontrol.enabled = true;
			for(int s=tutorComponent.Length, i=0; i<s; i++) {
				Destroy(tutorComponent[i]);
			}
			Destroy(gameObject);
			break;
	
		}

	}

	void Update () {

		if(nextindex == -1 && !transform.GetChild(0).gameObject.activeSelf) {
			DoNext();
		}

	}
}

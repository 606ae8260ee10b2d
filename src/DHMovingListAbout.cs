/*
 * Scrolls an about list vertically: FixedUpdate moves this object by movingSpeed unless a drag is
 * under way, and Update lets a drag inside a fixed region move it by hand. Two list sprites
 * leapfrog each other so the text repeats, and the direction flag set while dragging decides which
 * side the hidden sprite moves to.
 */
using UnityEngine;

public class DHMovingListAbout : MonoBehaviour {

	public float movingSpeed;
	public Transform list1;
	public Transform list2;
	private bool isMovingDown;
	private bool isTouching;
	private Vector3 tempPos;
	private Vector3 worldPos;
	private float yPos,vyPos;
	
	// Use this for initialization
	void Start () {
		isTouching=false;
		isMovingDown=false;
		setList2OnNext();
	}

	void OnEnable(){
		// Each activation restarts the scroll from a fixed position, with list1 at its local
		// origin and list2 placed next to it.
		transform.position = new Vector3(0.00f, -9.89f, 0.00f);
		tempPos = list1.transform.localPosition;
		tempPos.y = 0;
		list1.transform.localPosition = tempPos;
		isMovingDown = false;
		setList2OnNext();
	}

	
	void setList2OnNext(){
		tempPos = list2.transform.position;
		// The gap is list2's height plus 5: with height 10, list1 at y 0 and not moving down,
		// list2 goes to y -15.
		tempPos.y = list1.transform.position.y + (list2.GetComponent<Renderer>().bounds.size.y+5f) * (!isMovingDown ? -1 : 1);
		list2.transform.position = tempPos;
	}
	
	void setList1OnNext(){
		tempPos = list1.transform.position;
		tempPos.y = list2.transform.position.y + (list2.GetComponent<Renderer>().bounds.size.y+5f) * (!isMovingDown ? -1 : 1);
		list1.transform.position = tempPos;
	}

	void FixedUpdate () {
		if (!isTouching){
			transform.Translate(0f, movingSpeed, 0f);
		}
		if (!list1.GetComponent<Renderer>().IsVisibleFrom(Camera.main)){
			if ((!isMovingDown && list1.transform.position.y > 0f) || (isMovingDown && list1.transform.position.y < 0f)){
				setList1OnNext();
			}
		}else if (!list2.GetComponent<Renderer>().IsVisibleFrom(Camera.main)){
			if ((!isMovingDown && list2.transform.position.y > 0f) || (isMovingDown && list2.transform.position.y < 0f)){
				setList2OnNext();
			}
		}
	}

	void Update () {
		if(Input.GetMouseButtonUp(0)){
			isTouching=false;
			isMovingDown=false;
		}else if(Input.GetMouseButtonDown(0)){
			isTouching=true;
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			yPos = worldPos.y;
		}else if(Input.GetMouseButton(0)){
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Dragging counts only inside this world rectangle; outside it isTouching clears and
			// automatic scrolling resumes.
			if(worldPos.x>-1.3f && worldPos.x<5.0f && worldPos.y>-2.7f && worldPos.y<1.9f){
				isTouching=true;
				vyPos = worldPos.y;
				if (yPos != vyPos){
					// A finger moving from y 1 to 0.5 sets isMovingDown and shifts the list by
					// -0.5.
					isMovingDown = yPos - vyPos > 0f;
					transform.Translate(0f, vyPos - yPos, 0f);
					yPos = vyPos;
				}
			}else{
				isTouching=false;
			}
		}
	}
}

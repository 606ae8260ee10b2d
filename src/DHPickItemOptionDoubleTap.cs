/*
 * Counts mouse presses anywhere, using a 0.2 s window. A second press inside the window reaches an
 * empty branch, so it does nothing.
 */
using UnityEngine;

public class DHPickItemOptionDoubleTap : MonoBehaviour { 
	private int ButtonCount;
	private float ButtonCooler = 0.2f;
	
	private void Update (){
		if (Input.GetMouseButtonDown (0)) {
			if(ButtonCooler > 0 && ButtonCount == 1){
				
			} else{
				ButtonCooler = 0.2f;
				ButtonCount++;
			}
		}
		if (ButtonCooler > 0){
			ButtonCooler -= 1 * Time.deltaTime;
		} else {
			ButtonCount=0;
		}
	}
}

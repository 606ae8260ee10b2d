/*
 * One picker entry. Start loads its stock from GameData.MyItemsQuantity, greys it at zero and
 * writes the count to its label.
 */
using UnityEngine;

public class DHPickItemOption : MonoBehaviour {
	public Transform transCount;
	public Transform transItemBox;
	
	public int index;
	public string nama;
	public string description1;
	public string description2;
	public int count;
	
	private int ButtonCount;
	private float ButtonCooler = 0.5f;
	
	private DHPickItemBox itemBox;
	private Vector3 worldPos;
	
	void Start () {
		itemBox = transItemBox.GetComponent<DHPickItemBox>();
		SetData ();
	}
	void SetData () {
		count = GameData.MyItemsQuantity[index];
		if(count == 0){
			GetComponent<SpriteRenderer>().color = Color.grey;
		}
		transCount.GetComponent<TypogenicText>().Text = count.ToString();
	}
	private void Update (){
		if (Input.GetMouseButtonDown (0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(GetComponent<Collider2D>().OverlapPoint(worldPos)){
				// A second press on this collider within 0.5 s of the first, with stock above
				// zero, uses the item and reorders the slots.
				if(ButtonCooler > 0 && ButtonCount == 1 && count > 0){
					itemBox.UseItem (index,false);
					itemBox.ReorderItem ();
				} else{
					ButtonCooler = 0.5f;
					ButtonCount++;
				}
			}
		}
		// The window shrinks every frame, and at zero the tap count resets, so a lone tap expires.
		if (ButtonCooler > 0){
			ButtonCooler -= 1 * Time.deltaTime;
		} else {
			ButtonCount=0;
		}
	}
}

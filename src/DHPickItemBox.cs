/*
 * Item picker where itemList entries form adjacent pairs (0-1, 2-3, ...): picking either member
 * greys both and fills the first empty slot of four. Start shows item 0 in the preview and
 * preselects GameData's free item. A held press enlarges the item under it; releasing sends that
 * item to the preview.
 */
using UnityEngine;

public class DHPickItemBox : MonoBehaviour {

	public Transform[] itemList;
	public Transform boxPreview;
	public Transform[] selectedList;
	
	private int vIndex;
	private int curIndex;
	
	private Vector3 worldPos;
	private Vector3 itemOri = new Vector3(0.9f, 0.9f, 1f);
	private Vector3 itemZoom = new Vector3 (1f, 1f, 1f);

	private int length;
	private DHPickItemPreview itemPreview;
	private DHPickItemOption itemOption;
	/// <summary>
	/// selectedIndex[i] is the itemList index shown in slot i, or -1 when the slot is empty.
	/// </summary>
	private int[] selectedIndex;
	private bool[] isSelectedItem;

	void Start() {
		selectedIndex = new int[4];
		for(int i=0;i<4;i++) selectedIndex[i]=-1;
		isSelectedItem = new bool[itemList.Length];
		curIndex = -1;
		length = itemList.Length;
		itemPreview = boxPreview.GetComponent<DHPickItemPreview>();
		SetPreview (0);
		if (GameData.main.FreeItem != -1) {
			UseItem (GameData.main.FreeItem, true);
			ReorderItem ();
		}
	}
	/// <summary>
	/// Empties all four slots but keeps their flags (isReorder true), then re-adds flagged items in
	/// itemList order. Example: slots holding items 5 then 2 become 2 then 5.
	/// </summary>
	public void ReorderItem () {
		for (int i = 0; i < 4; i++) {
			RemoveItem (i, true);
		}
		for (int i = 0; i < length; i++) {
			if(isSelectedItem[i]) UseItem (i, true);
		}
	}
	/// <summary>
	/// With isReorder false the item's flag is cleared, so the next ReorderItem drops it. A pair
	/// member turns white again only if its count is positive.
	/// </summary>
	public void RemoveItem (int selectIndex, bool isReorder){
		if (selectedIndex [selectIndex] != -1) {
			int itemIndex = selectedList[selectIndex].GetComponent<DHPickItemSelectedBox>().index;
			// itemIndex - itemIndex%2 is the pair's even member: item 5 gives 4, so items 4 and 5
			// are restored together.
			if(itemList[itemIndex-itemIndex%2].GetComponent<DHPickItemOption>().count>0){
				itemList[itemIndex-itemIndex%2].GetComponent<SpriteRenderer>().color = Color.white;
			} 
			if(itemList[itemIndex-itemIndex%2+1].GetComponent<DHPickItemOption>().count>0){
				itemList[itemIndex-itemIndex%2+1].GetComponent<SpriteRenderer>().color = Color.white;
			}
			selectedList [selectIndex].GetComponent<SpriteRenderer> ().sprite = null;
			selectedList [selectIndex].parent.GetComponent<SpriteRenderer> ().enabled = true;
			selectedIndex [selectIndex] = -1;
			selectedList [selectIndex].GetComponent<DHPickItemSelectedBox>().index = -1;
			isSelectedItem[itemIndex] = isReorder;
		}
	}
	/// <summary>
	/// Runs if either pair member is white or withoutchecking is set. When all four slots are full,
	/// the item is still flagged and greyed but gets no slot.
	/// </summary>
	public void UseItem (int index, bool withoutchecking) {
		if(itemList[index-index%2].GetComponent<SpriteRenderer>().color==Color.white || itemList[index-index%2+1].GetComponent<SpriteRenderer>().color==Color.white || withoutchecking){
			itemList[index-index%2].GetComponent<SpriteRenderer>().color = Color.gray;
			itemList[index-index%2+1].GetComponent<SpriteRenderer>().color = Color.gray;
			isSelectedItem[index] = true;
			for(int i=0;i<4;i++){
				if(selectedIndex[i] == -1){
					selectedList[i].GetComponent<SpriteRenderer>().sprite = itemList[index].GetComponent<SpriteRenderer>().sprite;
					selectedList[i].parent.GetComponent<SpriteRenderer>().enabled = false;
					selectedList[i].GetComponent<DHPickItemSelectedBox>().index = index;
					selectedList[i].GetComponent<DHPickItemSelectedBox>().selectedIndex = i;
					selectedIndex[i]=index;
					break;
				}
			}
		}
	}
	private void SetPreview (int index) {
		itemOption = itemList[index].GetComponent<DHPickItemOption> ();
		itemPreview.index = itemOption.index;
		itemPreview.nama = itemOption.nama;
		itemPreview.count = itemOption.count;
		itemPreview.emblem = itemList[index].GetComponent<SpriteRenderer>().sprite;
		itemPreview.description1 = itemOption.description1;
		itemPreview.description2 = itemOption.description2;
		itemPreview.SetData ();
	}
	
	private void Update (){
		if (Input.GetMouseButtonUp (0)) {
			if(curIndex != -1){
				MusicManager.Instance.PlaySoundButton();
				SetPreview(curIndex);
				itemList[curIndex].transform.localScale = itemOri;
			}
			curIndex = -1;
		}
		else if (Input.GetMouseButton (0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			vIndex=-1;
			for(int i=0; i<length; i++){
				if(itemList[i].GetComponent<Renderer>().IsOnPoint(worldPos)){
					vIndex = i;
					break;
				}
			}
			// Scales change only when the hovered item changes: the old one goes back to 0.9 and
			// the new one goes to 1.
			if(vIndex != curIndex){
				if(curIndex != -1){
					itemList[curIndex].transform.localScale = itemOri;
				}
				if(vIndex != -1){
					itemList[vIndex].transform.localScale = itemZoom;
				}
				curIndex = vIndex;
			}
		}
	}
}

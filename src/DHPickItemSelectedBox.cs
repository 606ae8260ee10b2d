/*
 * Marks one occupied slot in the pick list. A click released on the slot removes it from
 * DHPickItemBox. If the slot holds the current free item, the slot instead opens
 * DHRemoveFreeItemConfirm, which decides whether to remove it.
 */
using UnityEngine;

public class DHPickItemSelectedBox : MonoBehaviour {

    public int index;
    public int selectedIndex;
    public Transform transItemBox;
    public DHRemoveFreeItemConfirm removefreeitemconfirm;
    Vector3 worldPos;

    DHPickItemBox itemBox;

    void Start()
    {
        itemBox = transItemBox.GetComponent<DHPickItemBox>();
    }

    void Update()
    {
        if(Input.GetMouseButtonUp(0))
        {
            worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (GetComponent<Renderer>().IsOnPoint(worldPos)){
				MusicManager.Instance.PlayUnselectButton();
                if (GameData.main.FreeItem == index)
                {
                    // The dialog removes by slot position, so it receives selectedIndex rather
                    // than the item index.
                    removefreeitemconfirm.index = selectedIndex;
                    removefreeitemconfirm.gameObject.SetActive(true);
                }
                else
                {
                    itemBox.RemoveItem(selectedIndex, false);
                    itemBox.ReorderItem();
                }
            }
        }
    }
}

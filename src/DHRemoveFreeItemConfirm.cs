/*
 * Confirmation dialog for removing the free item from the selected list. Enabling it locks the
 * item box, every option and selected slot, the preview and the UI. "Yes" removes slot index,
 * clears FreeItem to -1 and reinitialises the free item box. "No" removes nothing. Either answer
 * unlocks the components and triggers the close animation.
 */
using UnityEngine;

public class DHRemoveFreeItemConfirm : MonoBehaviour {

    public Collider2D yesbutton;
    public Collider2D nobutton;
    public Camera camera;
    public Animator animator;
    public DHPickItemBox itembox;
    public DHPickItemPreview itempreview;
    public DHPickItemUI itemui;
    public DHFreeItemBox freeitembox;

    /// <summary>
    /// Slot position in itembox.selectedList, set by DHPickItemSelectedBox before it activates this
    /// dialog.
    /// </summary>
    public int index;

    private readonly Vector3 oriscale = new Vector3(1f, 1f, 1f);
    private readonly Vector3 zoomscale = new Vector3(1.1f, 1.1f, 1.1f);
    Vector3 worldpos;

    void OnEnable()
    {
        DisableOther(true);
    }

    void DisableOther(bool disable)
    {
        itembox.enabled = !disable;
        for (int i = itembox.itemList.Length, j = 0; j < i; j++)
            itembox.itemList[j].GetComponent<DHPickItemOption>().enabled = !disable;
        for (int i = itembox.selectedList.Length, j = 0; j < i; j++)
            itembox.selectedList[j].GetComponent<DHPickItemSelectedBox>().enabled = !disable;
        itempreview.enabled = !disable;
        itemui.enabled = !disable;
    }

    /// <summary>
    /// Relies on worldpos already holding the current pointer position.
    /// </summary>
    void effectbutton(Collider2D button)
    {
        if (button.OverlapPoint(worldpos))
            button.transform.localScale = zoomscale;
        else
            button.transform.localScale = oriscale;
    }

	void Update()
	{
        if(Input.GetMouseButtonUp(0))
        {
            worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
            // The yes button is tested first, so a point inside both colliders counts as yes.
            if(yesbutton.OverlapPoint(worldpos))
            {
                itembox.RemoveItem(index, false);
                itembox.ReorderItem();
                GameData.main.FreeItem = -1;

                freeitembox.Init();
                DisableOther(false);

                animator.SetTrigger("close");
                yesbutton.transform.localScale = oriscale;
            }
            else if(nobutton.OverlapPoint(worldpos))
            {
                DisableOther(false);

                animator.SetTrigger("close");
                nobutton.transform.localScale = oriscale;
            }
        }
        else if (Input.GetMouseButton(0))
        {
            worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
            effectbutton(yesbutton);
            effectbutton(nobutton);
        }
	}
}

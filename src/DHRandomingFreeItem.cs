/*
 * Cycles item sprites each fixed step until the stop button is released over. The sprite index
 * shown at that moment becomes GameData.main.FreeItem. On enable it clears the old free item from
 * the selected list, resets FreeItem and locks the other pick-item components. FixedUpdate runs
 * the spin and, after a stop, a fixed delay before Close. Close removes any selected items paired
 * with the new free item, uses it, unlocks the components and triggers the close animation.
 */
using UnityEngine;

public class DHRandomingFreeItem : MonoBehaviour 
{
    public AudioSource audio;
    public SpriteRenderer ItemSprite;
    public Sprite[] itemlist;
    public int selectedindex;
    public Collider2D stopbutton;
    public GameObject effect;
    public Animator animator;
    public new Camera camera;
    public DHFreeItemBox freeitembox;
    public DHPickItemBox itembox;
    public DHPickItemPreview itempreview;
    public DHPickItemUI itemui;


    private int counter;
    private bool isstoping;
    private readonly Vector3 oriscale = new Vector3(1f, 1f, 1f);
    private readonly Vector3 zoomscale = new Vector3(1.1f, 1.1f, 1.1f);
    Vector3 worldpos;


    void OnEnable()
    {
        effect.SetActive(false);
        counter = 0;
        isstoping = false;

        DisableOther(true);

        // The length is read once before the loop, and RemoveItem is called with slot position j.
        for (int i = itembox.selectedList.Length, j = 0; j < i; j++)
        {
            int item = itembox.selectedList[j].GetComponent<DHPickItemSelectedBox>().index;
            // Items are compared in pairs: for item 5, item - item % 2 is 4, so a selected item is
            // dropped when FreeItem is 4 or 5.
            if (item - (item % 2) == GameData.main.FreeItem || item - (item % 2)+1 == GameData.main.FreeItem)
            {
                itembox.RemoveItem(j, false);
                itembox.ReorderItem();
            }
        }
        // FreeItem is set to -1 before freeitembox.Init runs.
        GameData.main.FreeItem = -1;
        freeitembox.Init();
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

	void FixedUpdate()
	{
        if(!isstoping)
        {
            // Counter 0–3 shows sprites 0–3 and counter 4–11 shows sprites 0–7, so itemlist needs
            // at least eight entries. At 12, counter resets to 0 while sprite 7 stays for that
            // step, and the increment makes the next step show sprite 1.
            if (counter < 4)
                selectedindex = counter;
            else if (counter < 12)
                selectedindex = counter - 4;
            else
                counter = 0;

            ItemSprite.sprite = itemlist[selectedindex];
        }
        else if(counter == 175)
        {
            Close();
        }

        counter++;
	}

    void Close()
    {
        for (int i = itembox.selectedList.Length, j = 0; j < i; j++)
        {
            int item = itembox.selectedList[j].GetComponent<DHPickItemSelectedBox>().index;
            if (item - (item % 2) == GameData.main.FreeItem || item - (item % 2)+1 == GameData.main.FreeItem)
            {
                itembox.RemoveItem(j, false);
                itembox.ReorderItem();
            }
        }
        // The picked index is passed with the flag true, unlike the false used for normal item
        // use.
        itembox.UseItem(GameData.main.FreeItem, true);
        itembox.ReorderItem();
        DisableOther(false);
        freeitembox.Init();
        animator.SetTrigger("close");
    }

	void Update()
	{
        if(!isstoping)
        {
            if(Input.GetMouseButtonUp(0))
            {
                worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
                if (stopbutton.OverlapPoint(worldpos))
                {
                    // The sprite index shown when the button is released becomes the free item.
                    GameData.main.FreeItem = selectedindex;
                    counter = 0;
                    isstoping = true;
                    effect.SetActive(true);
                    audio.Play();
                    stopbutton.transform.localScale = oriscale;
                    MusicManager.Instance.PlaySoundButton();
                }
            }
            else if(Input.GetMouseButton(0))
            {
                worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
                if (stopbutton.OverlapPoint(worldpos))
                    stopbutton.transform.localScale = zoomscale;
                else
                    stopbutton.transform.localScale = oriscale;
            }
        }
	}
}

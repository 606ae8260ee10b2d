/*
 * Shows one item's name, emblem and two-line description, and acts on a click released over the
 * use button by handing the item to DHPickItemBox. SetData fills the labels and caches the item
 * box. It must run before such a release, because the click handler calls the cached box.
 */
using UnityEngine;

public class DHPickItemPreview : MonoBehaviour {

    public int index;
    public string nama;
    public Sprite emblem;
    public string description1, description2;
    public int count;

    public Transform transNama, transEmblem, transDescription, useButton, transItemBox;
    private DHPickItemBox itemBox;

    private Vector3 worldPos;
    private Vector3 buttonOri = new Vector3(1, 1, 1);
    private Vector3 buttonZoom = new Vector3(1.1f, 1.1f, 1.1f);

    public void SetData()
    {
        itemBox = transItemBox.GetComponent<DHPickItemBox>();
        transNama.GetComponent<TypogenicText>().Text = nama;
        transEmblem.GetComponent<SpriteRenderer>().sprite = emblem;
        transDescription.GetComponent<TypogenicText>().Text = description1 + "\n" + description2;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A press and release both count only if the pointer is over the button's renderer
            // when released.
            if (useButton.GetComponent<Renderer>().IsOnPoint(worldPos))
            {
                // Items with a count of zero or less ignore the click, but the button still
                // returns to normal scale.
                if (count > 0)
                {
                    MusicManager.Instance.PlaySoundButton();
                    itemBox.UseItem(index, false);
                    // ReorderItem always follows UseItem here, as it does at every other call
                    // site.
                    itemBox.ReorderItem();
                }
            }
            useButton.transform.localScale = buttonOri;
        }
        else if (Input.GetMouseButton(0))
        {
            worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (useButton.GetComponent<Renderer>().IsOnPoint(worldPos))
                useButton.transform.localScale = buttonZoom;
            else
                useButton.transform.localScale = buttonOri;
        }
    }
}

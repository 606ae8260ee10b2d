/*
 * Each frame, turns off boxes whose renderer is not visible from this object's camera and turns
 * inactive ones back on once they are.
 */
using UnityEngine;

public class DHShopSecondCamera : MonoBehaviour {

    public Transform[] box;
    private int length;

	// Use this for initialization
	void Start () {
        // The count is read once here, and Update loops over that many entries.
        length = box.Length;
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < length; i++)
        {
            if (box[i].gameObject.activeSelf)
            {
                if (!box[i].GetComponent<Renderer>().IsVisibleFrom(GetComponent<Camera>()))
                {
                    box[i].gameObject.SetActive(false);
                }
            }
            else
            {
                if (!box[i].gameObject.activeSelf)
                {
                    // Inactive boxes are tested as well, so a box that comes back into view is
                    // turned on again.
                    if (box[i].GetComponent<Renderer>().IsVisibleFrom(GetComponent<Camera>()))
                    {
                        box[i].gameObject.SetActive(true);
                    }
                }
            }
        }
	}
}

/*
 * Puts the diamond amount and price of one entry of DHIAB.Instance.googlediamondskus into a store
 * box's labels each time the box is enabled.
 */
using UnityEngine;

public class DHBoxDiamonds : MonoBehaviour
{

    // UTILITIES
    [Header("Store")]
    public int index;

    //GUI PARTS
    [Header("Object")]
    public TypogenicText valueobject;

    public TypogenicText priceobject;
    public Transform buttonbuy;

    void OnEnable()
    {
        // An index of -1 leaves both labels as they are.
        if (index != -1)
        {
            valueobject.Text = DHIAB.Instance.googlediamondskus[index].Value.ToString();
            priceobject.Text = DHIAB.Instance.googlediamondskus[index].Price;
        }
    }
}

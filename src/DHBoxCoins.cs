/*
 * Each time the object is enabled, fills a store coin box's amount and price labels from the DHIAB
 * coin SKU at index.
 */
using UnityEngine;

public class DHBoxCoins : MonoBehaviour {

    [Header("Store")]
    public int index;

    [Header("Object")]
    public TypogenicText valueobject;
    public TypogenicText priceobject;
    public Transform buttonbuy;

    void OnEnable()
    {
        // An index of -1 skips the lookup, so both labels keep whatever text they already had.
        if(index != -1)
        {
            valueobject.Text = DHIAB.Instance.googlecoinskus[index].Value.ToString();
            priceobject.Text = DHIAB.Instance.googlecoinskus[index].Price;
        }
    }
}

/*
 * Holds one shop slot's price and owned count, reads both from GameData by index and writes them
 * to their text fields.
 */
using UnityEngine;

public class DHBoxItems : MonoBehaviour
{
	public int index;
	public int price;
	public int count;
	public Transform transPrice;
	public Transform transCount;
	public Transform buyButton;
	public SpriteRenderer icon;

	private void Start () {
		this.setPrice();
		this.setCount();
	}

	public void setCount() {
		// Only indexes below 8 get a count; for higher indexes the count and its text are left
		// untouched.
		if (this.index < 8) {
			this.count = GameData.MyItemsQuantity[this.index];
			this.transCount.GetComponent<TypogenicText>().Text = this.count.ToString();
		}
	}

	public void setPrice() {
		this.price = GameData.ItemsData[this.index].diamond;
		this.transPrice.GetComponent<TypogenicText>().Text = this.price.ToString();
	}

	/// <summary>
	/// Changes only the local count and its text, not the quantity stored in GameData.
	/// </summary>
	public void addItem (int tSum) {
		this.count += tSum;
		this.transCount.GetComponent<TypogenicText>().Text = this.count.ToString();
	}
	
}

/*
 * Confirmation dialog that copies the price of its parent DHBoxHeroes into price and shows it as
 * text.
 */
using UnityEngine;

public class DHHeroesConfirm : MonoBehaviour {

	public int price;
	public Transform transPrice;
	public Transform yesButton;
	public Transform noButton;

	public void setData(){
		price = transform.parent.GetComponent<DHBoxHeroes>().price;
		transPrice.GetComponent<TypogenicText>().Text = price.ToString();
	}

}

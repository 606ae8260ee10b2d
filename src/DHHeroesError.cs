/*
 * Error dialog that shows the price of its parent DHBoxHeroes as text.
 */
using UnityEngine;

public class DHHeroesError : MonoBehaviour {

	public Transform transPrice;
	public Transform okButton;

	public void setData(){
		transPrice.GetComponent<TypogenicText>().Text = transform.parent.GetComponent<DHBoxHeroes>().price.ToString();
	}
}

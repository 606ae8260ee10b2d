using UnityEngine;

public class DHFreeCoinBox : MonoBehaviour {

    public DHSlotCoins slotcoin;
    public DHBoxCoins boxcoin;
    public TypogenicText buttontext;
    public Collider2D mycollider;
    public GameObject glowbackground;

	// Use this for initialization
	void Start () {
        // Set once at start; later changes to coinbonus are not shown.
        boxcoin.valueobject.Text = slotcoin.coinbonus.ToString();
	}
	
	// Update is called once per frame
	void Update () {

        // Ready only once the whole cooldown has run out.
        if (GameData.main.GetCoinCooldown().TotalSeconds <= 0)
        {
            mycollider.enabled = true;
            buttontext.Text = "Get";
            glowbackground.gameObject.SetActive(true);
        }
        else
        {
            mycollider.enabled = false;
            // Two minutes five seconds shows as 02:05.
            buttontext.Text = string.Format("{0:00}:{1:00}", GameData.main.GetCoinCooldown().Minutes, GameData.main.GetCoinCooldown().Seconds);
            glowbackground.gameObject.SetActive(false);
        }
	
	}
}

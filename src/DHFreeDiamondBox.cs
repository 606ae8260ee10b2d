/*
 * Each frame, opens or locks the free-diamond button from the cooldown in GameData.main and shows
 * the remaining time while it runs.
 */
using UnityEngine;

public class DHFreeDiamondBox : MonoBehaviour
{
    // GUI
    public TypogenicText buttontext;

    // COLLIDER CONTROL
    public Collider2D mycollider;

    public GameObject glowbackground;

    void Update()
    {
        // The button unlocks only once the whole cooldown has run out.
        if (GameData.main.GetDiamondCooldown().TotalSeconds <= 0)
        {
            mycollider.enabled = true;
            buttontext.Text = "Get";
            glowbackground.gameObject.SetActive(true);
        }
        else
        {
            // With the collider off, the button gets no collider hits until the cooldown ends.
            mycollider.enabled = false;
            // Only the minutes and seconds parts are shown, so a cooldown of 1 h 2 min 5 s reads
            // 02:05.
            buttontext.Text = string.Format("{0:00}:{1:00}", GameData.main.GetDiamondCooldown().Minutes, GameData.main.GetDiamondCooldown().Seconds);
            glowbackground.gameObject.SetActive(false);
        }
    }
}

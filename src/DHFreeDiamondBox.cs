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
        // Only Minutes is checked, so with 0 minutes and 45 seconds left the button already
        // unlocks.
        if (GameData.main.GetDiamondCooldown().Minutes <= 0)
        {
            mycollider.enabled = true;
            buttontext.Text = "Get";
            glowbackground.gameObject.SetActive(true);
        }
        else
        {
            mycollider.enabled = false;
            // Example: 4 minutes 7 seconds shows "04:07".
            string texttime = string.Format("{0:00}:{1:00}", GameData.main.GetDiamondCooldown().Minutes, GameData.main.GetDiamondCooldown().Seconds);

            buttontext.Text = texttime;
            glowbackground.gameObject.SetActive(false);
        }
    }
}

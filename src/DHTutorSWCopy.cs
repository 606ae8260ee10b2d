/*
 * Drives a tutorial character's animations and text box, with helpers to set the text and play a
 * button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DHTutorSWCopy : MonoBehaviour {

    public Animation animation;
    public GameObject TextBox;
    public Text isiText;
    public Selectable ContButton;

    readonly string ShowAnim = "ShowGeany";
    readonly string IdleAnim = "IdleGeany";
    readonly string HideAnim = "HideGeany";

    public void ShowGeany()
    {   
        // PlayNow with StopAll stops other clips so the show clip starts at once.
        animation.PlayQueued(ShowAnim ,QueueMode.PlayNow , PlayMode.StopAll);
        // CompleteOthers makes the idle clip wait until the show clip has finished.
        animation.PlayQueued(IdleAnim, QueueMode.CompleteOthers);
    }

    public void HideGeany()
    {
        // The text is cleared so the next ShowTextBox starts empty unless SetText is called first.
        isiText.text = string.Empty;
        TextBox.SetActive(false);
        animation.CrossFadeQueued(HideAnim, 0.5f, QueueMode.PlayNow, PlayMode.StopAll);
    }

    public void SetText(string text)
    {
        isiText.text = text;
    }

    public void ShowTextBox()
    {
        TextBox.SetActive(true);
    }

    public void PlaySoundButton()
    {
        MusicManager.Instance.PlaySoundButton();
    }
}

/*
 * Runs a paged help screen with a presenter animation. On enable, all pages are hidden and the
 * show and idle clips are queued; ShowComponent then displays the first page. Next and Back set an
 * "out" trigger on the current page and change nextindex, and ShowNextTutor later swaps the active
 * page to nextindex. Leaving the last page hides the presenter, and Update closes the screen and
 * re-enables the main menu once the animation's first child becomes inactive.
 */
using UnityEngine;

public class DHHelpScreen : MonoBehaviour
{

    public DHMainMenu mainmenu;
    public Animation animation;
    public Collider2D buttonNext;
    public Collider2D buttonBack;
    public Animator[] helpscreens;

    private Vector3 worldpos;
    /// <summary>
    /// curindex is the visible page and nextindex the page wanted next. When they differ, a page
    /// change is pending and button presses are ignored.
    /// </summary>
    private int curindex;
    private int nextindex;
    private TypogenicText buttonNextText;
    private bool isclosing;
    private readonly string ShowAnim = "ShowGeany";
    private readonly string IdleAnim = "IdleGeany";
    private readonly string HideAnim = "HideGeany";

    private readonly Vector3 oriScale = new Vector3(0.95f, 0.95f, 0.95f);
    private readonly Vector3 zoomScale = new Vector3(1f, 1f, 1f);

    // Use this for initialization
    void Start()
    {
        buttonNextText = buttonNext.transform.GetChild(0).GetComponent<TypogenicText>();
    }

    void OnEnable()
    {
        for(int i = 0, count = helpscreens.Length ; i < count; i++)
        {
            helpscreens[i].gameObject.SetActive(false);
        }
        isclosing = false;

        ShowGeany();
    }

    public void ShowComponent()
    {
        buttonNext.gameObject.SetActive(true);
        // Setting curindex to the last page makes ShowNextTutor deactivate that page while
        // activating page 0.
        curindex = helpscreens.Length - 1;
        nextindex = 0;
        ShowNextTutor();
        isclosing = false;
    }

    public void GotoNextTutor()
    {
        if (curindex == nextindex)
        {
            nextindex++;
            // Past the last page, the page plays "outlong", both buttons are hidden, and isclosing
            // lets Update close the screen once the hide animation finishes.
            if (nextindex == helpscreens.Length)
            {
                helpscreens[curindex].SetTrigger("outlong");
                buttonBack.gameObject.SetActive(false);
                buttonNext.gameObject.SetActive(false);
                HideGeany();
                isclosing = true;
            }
            else
            {
                helpscreens[curindex].SetTrigger("out");
            }
            
        }
    }

    public void GotoPrevTutor()
    {
        if (curindex == nextindex)
        {
            helpscreens[curindex].SetTrigger("out");
            nextindex--;
        }
    }

    public void ShowNextTutor()
    {
        if (nextindex < helpscreens.Length)
        {
            helpscreens[nextindex].gameObject.SetActive(true);
            // Activates the new page before deactivating the old one. The Back button is hidden on
            // page 0, and the Next label reads "End" on the last page.
            helpscreens[curindex].gameObject.SetActive(false);
            curindex = nextindex;

            if (curindex == 0)
            {
                buttonBack.gameObject.SetActive(false);
            }
            else
            {
                buttonBack.gameObject.SetActive(true);
            }

            if (curindex == helpscreens.Length - 1)
            {
                buttonNextText.Text = "End";
            }
            else
            {
                buttonNextText.Text = "Next";
            }
        }
    }

    public void ShowGeany()
    {
        animation.PlayQueued(ShowAnim, QueueMode.PlayNow, PlayMode.StopAll);
        animation.PlayQueued(IdleAnim);
    }

    public void HideGeany()
    {
        animation.CrossFadeQueued(HideAnim, 0.5f, QueueMode.PlayNow, PlayMode.StopAll);
    }

    public void PlaySoundButton() { MusicManager.Instance.PlaySoundButton();  }

    private void SetButtonEffect(Collider2D button)
    {
        if (button.OverlapPoint(worldpos))
        {
            button.transform.localScale= zoomScale;
        }
        else
        {
            button.transform.localScale = oriScale;
        }
    }

    private void close()
    {
        mainmenu.enabled=true;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Closes only after the hide animation has deactivated the animated object's first child.
        if( isclosing && !animation.transform.GetChild(0).gameObject.activeSelf)
        {
            close();
        }

        // On release, the first button under the pointer acts and returns. While held, each button
        // is scaled up only while under the pointer.
        if (Input.GetMouseButtonUp(0))
        {
            worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (buttonNext.OverlapPoint(worldpos))
            {
                MusicManager.Instance.PlaySoundButton();
                GotoNextTutor();
                buttonNext.transform.localScale = oriScale;
                return;
            }

            if (buttonBack.OverlapPoint(worldpos))
            {
                MusicManager.Instance.PlaySoundButton();
                GotoPrevTutor();
                buttonBack.transform.localScale = oriScale;
                return;
            }
        }
        else if (Input.GetMouseButton(0))
        {
            worldpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            SetButtonEffect(buttonNext);
            SetButtonEffect(buttonBack);
        }
    }
}

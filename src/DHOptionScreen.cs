/*
 * Options menu with music and sound toggles, About, Reset and Back buttons. Start reads the
 * current music and effect settings through the properties, so the buttons get their tint. The
 * properties write each change back to MusicManager and tint the button white when on or gray when
 * off. Update follows the press-highlight and release-to-act pattern. close re-enables the main
 * menu and sets the animator's close trigger.
 */
using UnityEngine;

public class DHOptionScreen : MonoBehaviour
{

    public DHResetConfirm resetconfirm;

    //icon button
    public Transform buttonBGM;
    public Transform buttonSound;
    public Transform buttonAbout;
    public Transform buttonReset;
    public Transform buttonBack;

    //screen disabled
    public Transform mainMenu;
    public Transform aboutScreen;

    private Vector3 worldPos;
    private SpriteRenderer spriteBGM;
    private SpriteRenderer spriteSound;
    private bool isBGMActive;
    private bool isSoundActive;
    public Animator animator;

    // Use this for initialization
    void Start()
    {
        worldPos = Vector3.zero;
        spriteBGM = buttonBGM.GetComponent<SpriteRenderer>();
        spriteSound = buttonSound.GetComponent<SpriteRenderer>();
        IsBGMActive = MusicManager.Instance.IsMusicActive;
        IsSoundActive = MusicManager.Instance.IsEffectActive;
    }

    bool IsBGMActive
    {
        get { return isBGMActive; }
        set
        {
            // Turning music on also starts the menu music; the button and its first child are
            // tinted together.
            isBGMActive = value;
            MusicManager.Instance.IsMusicActive = value;
            if(isBGMActive) MusicManager.Instance.PlayMusicMenu();
            if (isBGMActive)
            {
                spriteBGM.color = Color.white;
                spriteBGM.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                spriteBGM.color = Color.gray;
                spriteBGM.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.gray;
            }
        }
    }

    bool IsSoundActive
    {
        get { return isSoundActive; }
        set
        {
            isSoundActive = value;
            MusicManager.Instance.IsEffectActive = value;
            if (isSoundActive)
            {
                spriteSound.color = Color.white;
                spriteSound.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
            }
            else
            {
                spriteSound.color = Color.gray;
                spriteSound.transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.gray;
            }
        }
    }

    private readonly Vector3 oriScale = new Vector3(1f, 1f, 1f);
    private readonly Vector3 zoomScale = new Vector3(1.1f, 1.1f, 1.1f);

    private void setTapEffect(Transform button)
    {
        if (button.GetComponent<Collider2D>().OverlapPoint(worldPos))
        {
            button.localScale = zoomScale;
        }
        else
        {
            button.localScale = oriScale;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //keyboard input
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // GetKeyDown fires once per press, so Escape closes once.
            close();
        }

        //mouse input
        if (Input.GetMouseButtonUp(0))
        {
            worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Buttons are tested in order, and the first hit handles the release and returns.
            if (buttonBGM.GetComponent<Collider2D>().OverlapPoint(worldPos))
            {
                MusicManager.Instance.PlaySoundButton();
                IsBGMActive = !IsBGMActive;
                buttonBGM.localScale = oriScale;
                return;
            }
            if (buttonSound.GetComponent<Collider2D>().OverlapPoint(worldPos))
            {
                MusicManager.Instance.PlaySoundButton();
                IsSoundActive = !IsSoundActive;
                buttonSound.localScale = oriScale;
                return;
            }
            if (buttonAbout.GetComponent<Collider2D>().OverlapPoint(worldPos))
            {
                MusicManager.Instance.PlaySoundButton();
                aboutScreen.gameObject.SetActive(true);
                // About replaces this screen by deactivating it, unlike Back, which only triggers
                // the close animation.
                gameObject.SetActive(false);
                buttonAbout.localScale = oriScale;
                return;
            }
            if (buttonReset.GetComponent<Collider2D>().OverlapPoint(worldPos))
            {
                MusicManager.Instance.PlaySoundButton();
                // The confirm dialog disables this component from its OnEnable, so this Update
                // stops reading clicks until the dialog re-enables it.
                resetconfirm.gameObject.SetActive(true);
                buttonReset.localScale = oriScale;
                return;
            }
            if (buttonBack.GetComponent<Collider2D>().OverlapPoint(worldPos))
            {
                // No separate sound call here, because close plays the button sound itself.
                buttonBack.localScale = oriScale;
                close();
            }
        }
        else if (Input.GetMouseButton(0))
        {
            worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            setTapEffect(buttonAbout);
            setTapEffect(buttonBack);
            setTapEffect(buttonBGM);
            setTapEffect(buttonReset);
            setTapEffect(buttonSound);
        }
    }

    void close()
    {
        MusicManager.Instance.PlaySoundButton();
        mainMenu.GetComponent<DHMainMenu>().enabled = true;
        animator.SetTrigger("close");
    }
}

/*
 * Reset confirmation dialog. While it is enabled, it disables the option screen so that screen
 * ignores clicks. Yes wipes GameData, stops menu music and fades out through the main camera's
 * TransitionHandler. Both answers re-enable the options and trigger the dialog's close animation.
 */
using UnityEngine;

public class DHResetConfirm : MonoBehaviour
{
    public Animator animator;
    public Camera camera;
    public Collider2D yesbutton;
    public Collider2D nobutton;
    public DHOptionScreen option;

    private Vector3 worldpos;
    private readonly Vector3 oriscale = new Vector3(1, 1, 1);
    private readonly Vector3 zoomscale = new Vector3(1.1f, 1.1f, 1.1f);

    private void DisableOther(bool disable)
    {
        option.enabled = !disable;
    }

    void OnEnable()
    {
        DisableOther(true);
    }

    private void effectbutton(Collider2D button)
    {
        if (button.OverlapPoint(worldpos))
        {
            button.transform.localScale = zoomscale;
        }
        else
        {
            button.transform.localScale = oriscale;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Uses the assigned camera, not Camera.main, to map the pointer to world space.
            worldpos = camera.ScreenToWorldPoint(Input.mousePosition);

            if (yesbutton.OverlapPoint(worldpos))
            {
                MusicManager.Instance.PlaySoundButton();
                GameData.main.Reset();
                DisableOther(false);
                animator.SetTrigger("close");
                yesbutton.transform.localScale = oriscale;
                MusicManager.Instance.StopMusicMenu();
                Camera.main.GetComponent<TransitionHandler>().FadeIn(1);
                return;
            }
            if (nobutton.OverlapPoint(worldpos))
            {
                MusicManager.Instance.PlaySoundButton();
                DisableOther(false);
                animator.SetTrigger("close");
                nobutton.transform.localScale = oriscale;
            }
        }
        else if (Input.GetMouseButton(0))
        {
            worldpos = camera.ScreenToWorldPoint(Input.mousePosition);
            effectbutton(yesbutton);
            effectbutton(nobutton);
        }
    }
}

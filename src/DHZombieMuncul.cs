/*
 * On start, turns the Animator on and picks a random animation.
 */
using UnityEngine;

public class DHZombieMuncul : MonoBehaviour
{
    private Animator anim;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.enabled = true;
        RandomAnimation();
    }

    void RandomAnimation()
    {
        // The integer Random.Range excludes its upper bound, so index is 0 to 5.
        anim.SetInteger("index", Random.Range(0, 6));
    }
}

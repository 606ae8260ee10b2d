/*
 * Relays a call to the help screen's ShowNextTutor.
 */
using UnityEngine;

public class DHHelpImage : MonoBehaviour
{

    public DHHelpScreen helpscreen;

    private void ShowNextTutor()
    {
        helpscreen.ShowNextTutor();
    }
}

/*
 * Relays a call to the help screen's ShowComponent.
 */
using UnityEngine;

public class DHHelpJinAnim : MonoBehaviour {

    public DHHelpScreen helpscreen;

    private void ShowTextBox()
    {
        helpscreen.ShowComponent();
    }
}

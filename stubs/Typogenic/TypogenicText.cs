// Plain stand-in of the TypogenicText text component for this project: it keeps the text that the
// scripts set and draws nothing.
using UnityEngine;

public class TypogenicText : MonoBehaviour {

	public string Text;
}

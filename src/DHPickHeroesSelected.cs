/*
 * Mana badge: setting Mana writes the number to the text and hides the text's parent object
 * whenever the value is zero.
 */
using UnityEngine;

public class DHPickHeroesSelected : MonoBehaviour {

	public TypogenicText textmana;

	private int _mana;
	public int Mana {
		get {
			return _mana;
		}
		set {
			_mana = value;	
			textmana.Text = _mana.ToString ();
			if (_mana == 0) {
				textmana.transform.parent.gameObject.SetActive (false);
			} else {
				textmana.transform.parent.gameObject.SetActive (true);
			}
		}
	}
}

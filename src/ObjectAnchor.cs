/*
 * Rescales the object every frame from its starting scale, in proportion to the main camera's
 * orthographic size. Depending on scaleOption, it scales all axes, only x, or only y.
 */
using UnityEngine;

public class ObjectAnchor : MonoBehaviour {

	public HorizontalAnchor horizontalAnchor = HorizontalAnchor.Center;
	public VerticalAnchor verticalAnchor = VerticalAnchor.Middle;
	public ScaleOption scaleOption = ScaleOption.FullScale;

	private Vector3 oriScale;
	void Start () {
		oriScale = transform.localScale;
		Set ();
	}

	private void Set () {
		Vector3 newScale = oriScale;
		// A size of 5 is the reference, so a size of 10 gives 2 and doubles the scaled axes; None
		// keeps the original scale.
		float division = Camera.main.orthographicSize / 5 ;

		//set scale
		if (scaleOption == ScaleOption.FullScale) {
			newScale = oriScale * division;
		}else if (scaleOption == ScaleOption.HorizontalScale) {
			newScale.x = oriScale.x * division;
		}else if (scaleOption == ScaleOption.VerticalScale) {
			newScale.y = oriScale.y * division;
		}
		transform.localScale = newScale;
	}

	void Update () {
		Set ();
	}

	public enum HorizontalAnchor { Left = 1, Center = 2, Right = 3 }
	public enum VerticalAnchor { Top = 1, Middle = 2, Bottom = 3 }
	public enum ScaleOption { None = 0, FullScale = 1, HorizontalScale = 2, VerticalScale = 3}
}

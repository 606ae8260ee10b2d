// Plain stand-in of the Unity engine for this project: the few UnityEngine.UI types the scripts use.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Selectable : MonoBehaviour {
		public bool interactable = true;
	}

	public class Scrollbar : Selectable {
		float val;
		public float value { get { return val; } set { val = Mathf.Clamp01(value); } }
	}
}

/*
 * Handles taps on a configurable list of sprite buttons through uiCamera, and only while isShow is
 * set. A press remembers the first button in array order under the pointer. Holding tints that
 * button active or normal, depending on whether the pointer is still over it. A release over that
 * same button plays its sound and sends its method name to its target. SendAnotherMessage forwards
 * a stored method name to another object by index.
 */
using UnityEngine;

public class SWUITemplate : MonoBehaviour {

	public Camera uiCamera;
	public ButtonParam[] buttons;
	public MesPar[] AnotherMessage;

	[System.Serializable]
	public struct ButtonParam{
		public Collider2D collider2D;
		public SpriteRenderer spriteRenderer;
		public Color normalColour;
		public Color activeColour;
		public AudioSource OnDownSound;
		public AudioSource OnUpSound;
		public GameObject targetGameObject;
		public string methodCall;
	}
	[System.Serializable]
	public struct MesPar{
		public GameObject targetObject;
		public string methodCall;
	}

	private Vector2 tapPos;

	[SerializeField]
	private bool _isShow;
	public bool isShow{
		get { return _isShow;}
		set { _isShow = value;}
	}


	/// <summary>
	/// Index of the pressed button, or -1 when none; it is reset on every release.
	/// </summary>
	private int pressed=-1;

	public void SendAnotherMessage(int i){
		// Indexes outside the array and entries without a target are ignored, and
		// DontRequireReceiver means no error is raised if nothing handles the method.
		if(i>=0 && i<AnotherMessage.Length){
			if(AnotherMessage[i].targetObject){
				AnotherMessage[i].targetObject.SendMessage(AnotherMessage[i].methodCall,null,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private void Update () {
		if(uiCamera!=null && isShow){
			if(Input.GetMouseButtonDown(0)){
				tapPos = uiCamera.ScreenToWorldPoint(Input.mousePosition);
				for(int i=0;i<buttons.Length;i++){
					if(buttons[i].collider2D && buttons[i].collider2D.OverlapPoint(tapPos)){
						if(buttons[i].OnDownSound){
							buttons[i].OnDownSound.Play();
						}
						pressed=i;
						break;
					}
				}

			} else if (Input.GetMouseButton(0)){
				if(pressed!=-1 && buttons[pressed].collider2D && buttons[pressed].spriteRenderer){
					tapPos = uiCamera.ScreenToWorldPoint(Input.mousePosition);

					if(	buttons[pressed].collider2D.OverlapPoint(tapPos)){
						buttons[pressed].spriteRenderer.color = buttons[pressed].activeColour;
					} else {
						buttons[pressed].spriteRenderer.color = buttons[pressed].normalColour;
					}
				}
			}else if(Input.GetMouseButtonUp(0)){
				tapPos = uiCamera.ScreenToWorldPoint(Input.mousePosition);
				for(int i=0;i<buttons.Length;i++){
					if(pressed==i && buttons[i].collider2D){
						if(buttons[i].collider2D.OverlapPoint(tapPos)){

							if(buttons[i].OnUpSound){
								buttons[i].OnUpSound.Play();
							}
							if(buttons[i].targetGameObject!=null){
								buttons[i].targetGameObject.SendMessage(buttons[pressed].methodCall,null,SendMessageOptions.DontRequireReceiver);
							}
						}
						// The colour resets on release even when the pointer has left the button.
						if(buttons[pressed].spriteRenderer){
							buttons[pressed].spriteRenderer.color = buttons[pressed].normalColour;
						}
					}
				}
				pressed=-1;
			}
		}
	}
}

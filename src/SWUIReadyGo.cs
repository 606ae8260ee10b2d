/*
 * Plays the ReadyGo animation and, each frame while enabled, copies slideCam into the stage camera
 * x and shows that position on the scrollbar.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

[RequireComponent(typeof(Animation))]
public class SWUIReadyGo : MonoBehaviour
{
	public SWGameManager gameManager;
	public Scrollbar scrolle;
	public float slideCam;
	
	private void Start()
	{
		if (this.gameManager == null)
		{
			this.gameManager = GetComponentInParent<SWGameManager>();
		}
	}
	
	private void Update()
	{
		this.gameManager.stageBackground.cameraX = this.slideCam;
		// Maps cameraX in ±minmaxCameraX to 0..1: with a range of 10, -10 gives 0, 0 gives 0.5 and
		// 10 gives 1.
		this.scrolle.value = (this.gameManager.stageBackground.cameraX / this.gameManager.stageBackground.minmaxCameraX + 1f) / 2f;
	}
	
	public void StartAnimation()
	{
		gameObject.SetActive(true);
		enabled = true;
		GetComponent<Animation>().PlayQueued("ReadyGo");
	}
	
	private void Disable()
	{
		gameObject.SetActive(false);
	}
}

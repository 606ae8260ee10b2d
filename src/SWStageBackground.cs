using UnityEngine;

/// <summary>
/// Places the battle camera at cameraX, kept within plus or minus minmaxCameraX; a swipe in battle
/// or the minimap scrollbar moves it, and the scrollbar follows it.
/// </summary>
public class SWStageBackground : MonoBehaviour {
	public SWGameManager gameManager;
	public Camera battleCamera;
	public float cameraX;
	public float minmaxCameraX;

	private float tapX;
	private float tapCameraX;

	void Start () {
		if(!gameManager)gameManager = GetComponentInParent<SWGameManager>();
		if(!battleCamera)battleCamera = Camera.main;
	}

	/// <summary>
	/// The pointer's x relative to the camera, so the camera's own move does not count as a swipe.
	/// </summary>
	float PointerX() {
		return battleCamera.ScreenToWorldPoint(Input.mousePosition).x - battleCamera.transform.position.x;
	}

	void Update () {
		// Out of battle the swipe starts again each frame, so a finger held into the battle
		// moves the camera only by how far it moves from then on.
		if(gameManager.gameState != SWGameManager.GameState.Battle || Input.GetMouseButtonDown(0)) {
			tapX = PointerX();
			tapCameraX = cameraX;
		}
		else if(Input.GetMouseButton(0)) {
			// The scene follows the finger: swiping left moves the camera right.
			cameraX = tapCameraX - (PointerX() - tapX);
		}
		cameraX = Mathf.Max(-minmaxCameraX, Mathf.Min(cameraX, minmaxCameraX));
		Vector3 pos = battleCamera.transform.position;
		battleCamera.transform.position = new Vector3(cameraX, pos.y, pos.z);
		// The same mapping as SWUIReadyGo's: scrollbar 0 to 1 is -minmaxCameraX to minmaxCameraX.
		gameManager.readyGo.scrolle.value = (cameraX / minmaxCameraX + 1f) / 2f;
	}

	/// <summary>
	/// Called by the minimap scrollbar's value change. The swipe starts again from here, so a
	/// finger that the scrollbar took moves the camera only through the scrollbar.
	/// </summary>
	public void ScrollTo(float value) {
		cameraX = (value * 2f - 1f) * minmaxCameraX;
		tapX = PointerX();
		tapCameraX = cameraX;
	}
}

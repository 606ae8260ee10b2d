using UnityEngine;

/// <summary>
/// The hero piece on the map: it stands on the stage at index Target, a tap on an open stage
/// (index up to SilverKey) moves it there, and MoveToNewStage takes it to the newest one.
/// </summary>
public class DHPionHeroes : MonoBehaviour {

	public DHStagePath[] stages;

	public int Target;

	private Vector3 worldPos;
	readonly Vector3 zoomScale = new Vector3(1.1f,1.1f,1.1f);
	readonly Vector3 oriScale = new Vector3(1f,1f,1f);

	/// <summary>
	/// Runs before the stages' Start, so the stages already cleared show their flag.
	/// </summary>
	void Awake () {
		for (int i = 0; i < GameData.SilverKey && i < stages.Length; i++) {
			stages[i].isCompleted = true;
		}
	}

	void Start () {
		// Stands on the stage last selected, the one the next button picked (SelectedStage = Target + 1).
		MoveTo(GameData.SelectedStage - 1);
	}

	/// <summary>
	/// Stands on the last stage at most, where SilverKey counts every stage cleared.
	/// </summary>
	void MoveTo (int index) {
		Target = index < stages.Length ? index : stages.Length - 1;
		transform.position = stages[Target].transform.position;
	}

	public void MoveToNewStage () {
		MoveTo(GameData.SilverKey);
		GameData.IsNewSilverKey = false;
	}

	void Update () {

		if (Input.GetMouseButtonUp(0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 0; i <= GameData.SilverKey && i < stages.Length; i++) {
				if (stages[i].GetComponent<Collider2D>().OverlapPoint(worldPos)) {
					stages[i].transform.localScale = oriScale;
					MusicManager.Instance.PlaySoundButton();
					MoveTo(i);
				}
			}
		} else if (Input.GetMouseButton(0)) {
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			for (int i = 0; i <= GameData.SilverKey && i < stages.Length; i++) {
				if (stages[i].GetComponent<Collider2D>().OverlapPoint(worldPos)) {
					stages[i].transform.localScale = zoomScale;
				} else {
					stages[i].transform.localScale = oriScale;
				}
			}
		}

	}
}

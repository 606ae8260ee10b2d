using UnityEngine;

public class DHSlotMission : MonoBehaviour
{
	public DHBoxMissions[] boxmissions;

	/// <summary>
	/// Refreshes every mission box from the current achievement data.
	/// </summary>
	public void InitAllData() {
		int leng = this.boxmissions.Length;
		for (int i = 0; i < leng; i++) {
			this.boxmissions[i].InitData();
		}
	}
}

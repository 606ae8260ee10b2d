/*
 * Refreshes every listed mission box from the Achievement data in one call.
 */
using UnityEngine;

public class DHSlotMission : MonoBehaviour
{
	public DHBoxMissions[] boxmissions;

	public void InitAllData() {
		for (int i = 0; i < this.boxmissions.Length; i++) {
			this.boxmissions[i].InitData();
		}
	}
}

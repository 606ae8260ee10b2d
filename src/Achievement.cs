/// <summary>
/// The shop's missions and their status: missions 0-9 are bought items 0-9, missions 10-12 are 1, 5
/// and 10 stages cleared. A completed mission's diamond reward is given once, then it is rewarded.
/// </summary>
public class Achievement {

	public const int STATUS_COMPLETED = 2;
	public const int STATUS_REWARDED = 3;

	private static Achievement instance;
	public static Achievement Instance {
		get {
			if (instance == null) {
				instance = new Achievement();
			}
			return instance;
		}
	}

	private readonly int[] rewards = { 2, 2, 3, 3, 4, 4, 5, 5, 10, 20, 5, 10, 20 };
	private readonly int[] stageGoals = { 1, 5, 10 };
	private int[] status = new int[13];
	private int clearedStageCounter;

	public int ClearedStageCounter {
		get { return clearedStageCounter; }
		set {
			clearedStageCounter = value;
			for (int i = 0; i < stageGoals.Length; i++) {
				if (clearedStageCounter >= stageGoals[i]) {
					SetItemStatus(10 + i, STATUS_COMPLETED);
				}
			}
		}
	}

	public void Reset() {
		status = new int[rewards.Length];
		clearedStageCounter = 0;
	}

	public int GetStatus(int index) {
		return status[index];
	}

	public void SetStatus(int index, int value) {
		status[index] = value;
	}

	/// <summary>
	/// Raises a mission's status only, so a rewarded mission is not completed again.
	/// </summary>
	public void SetItemStatus(int index, int value) {
		if (status[index] < value) {
			status[index] = value;
		}
	}

	public int GetRewardValue(int index) {
		return rewards[index];
	}
}

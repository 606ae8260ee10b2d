/// <summary>
/// Shows a rewarded video through the ad service and reports "Finished", "Skipped" or "Failed".
/// </summary>
public class DHAds {

	private static DHAds instance;
	public static DHAds Instance {
		get {
			if (instance == null) {
				instance = new DHAds();
			}
			return instance;
		}
	}

	public bool IsReady() {
		return AdService.IsReady();
	}

	public void ShowAds(System.Action<string> callback) {
		AdService.Show(delegate (AdService.ShowResult result) {
			callback(result.ToString());
		});
	}
}

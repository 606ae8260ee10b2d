// Plain stand-in of the video ad service for this project: no ad network is reached. A video is
// ready unless the host says otherwise, and a shown video reports that it was watched to the end.
using System;

public static class AdService {

	public enum ShowResult { Finished, Skipped, Failed }

	/// <summary>
	/// Set by the host (a test) to play a device that has no video to show.
	/// </summary>
	public static bool videoReady = true;

	public static bool IsReady() {
		return videoReady;
	}

	public static void Show(Action<ShowResult> resultCallback) {
		resultCallback(videoReady ? ShowResult.Finished : ShowResult.Failed);
	}
}

using UnityEngine;
using UnityEngine.Advertisements;

public enum rewardType { mony }

/// <summary>
/// Shows a rewarded video; a finished video pays the 100 coins that the offer's texts promise.
/// </summary>
public class ShowUnityAd {

	public static ShowUnityAd inst = new ShowUnityAd ();

	public void ShowAd (string name, rewardType type) {
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = result => {
			if (result == ShowResult.Finished && type == rewardType.mony) {
				GlobalObserver.inst.Cash += 100;
			}
			// The in-game offer stopped time; it runs again whatever the result.
			Time.timeScale = 1f;
		} });
	}
}

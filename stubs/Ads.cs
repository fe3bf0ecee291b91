// Plain stand-ins for the ad services (Unity Ads and AdMob): nothing is shown, the request is printed.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>Reports the video as watched to the end.</summary>
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("ad: " + placementId);
			options.resultCallback(ShowResult.Finished);
		}
	}
}

public class AdMobController
{
	public static AdMobController Instance = new AdMobController();
	public void SceneLoading() => Debug.Log("ad: AdMob interstitial asked for on the scene change");
}

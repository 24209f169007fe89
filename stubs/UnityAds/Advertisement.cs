// Stand-in for the Unity Ads plugin's public API: no ad network, an ad "shown" is printed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Finished
	}

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized { get; internal set; }

		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId)
		{
			isInitialized = true;
		}

		/// <summary>
		/// Prints the ad it shows and answers the callback at once: Finished once initialised,
		/// Failed before.
		/// </summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Advertisement.Show " + zoneId + ": " + result);
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}

	public static class UnityAds
	{
		public static bool canShowAds()
		{
			return Advertisement.isInitialized;
		}

		public static bool canShow()
		{
			return Advertisement.isInitialized;
		}
	}

	internal abstract class DeviceInfoPlatform
	{
		public abstract string name();
	}
}

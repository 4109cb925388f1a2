// Plain stand-in for the Together ad SDK (TGSDK): there is no ad network here. An ad can be shown
// once the SDK is initialized and an ad preloaded; showing it plays at once and pays the reward.
using System;

namespace Together
{
	public static class TGSDK
	{
		public static bool initialized, preloaded;
		public static Action<string> AdRewardSuccessCallback;

		public static void Initialize(string appId)
		{
			initialized = true;
		}

		public static void PreloadAd()
		{
			preloaded = true;
		}

		public static bool CouldShowAd(string sceneId)
		{
			return initialized && preloaded;
		}

		public static void ShowAd(string sceneId)
		{
			Console.WriteLine("[ad played: " + sceneId + "]");
			if (AdRewardSuccessCallback != null)
				AdRewardSuccessCallback(sceneId);
		}
	}
}

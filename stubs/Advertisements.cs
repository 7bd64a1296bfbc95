// STAND-IN FOR UNITY ADS: THERE IS NO AD SERVICE HERE, SO NO AD IS EVER READY UNLESS A TEST'S OWN CALL SETS adReady
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool adReady;	//(HOST) ONLY A TEST'S OWN CALL SETS IT

		public static bool IsReady() { return adReady; }
		public static bool IsReady(string placementId) { return adReady; }

		//A READY AD IS WATCHED TO THE END AT ONCE
		public static void Show(string placementId, ShowOptions options)
		{
			options.resultCallback(adReady ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

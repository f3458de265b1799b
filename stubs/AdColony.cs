// Stand-in for the AdColony ads SDK: it keeps the configured zones, has a video for each of them and shows it by printing it.
using System.Collections.Generic;

public static class AdColony
{
	static List<string> zones = new List<string>();

	public delegate void VideoFinishedDelegate(bool adWasShown);

	public static VideoFinishedDelegate OnVideoFinished;

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones = new List<string>(zoneIds);
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return zones.Contains(zoneId);
	}

	public static bool ShowVideoAd(string zoneId)
	{
		UnityEngine.Engine.Print("ad: " + zoneId);
		OnVideoFinished(true);
		return true;
	}
}

// Stand-in for the AdColony ads SDK: it keeps the configured zones and has a video for each of them.
using System.Collections.Generic;

public static class AdColony
{
	static List<string> zones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones = new List<string>(zoneIds);
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return zones.Contains(zoneId);
	}
}

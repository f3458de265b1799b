// Stand-in for the Flurry analytics SDK: each event is printed.
namespace Analytics
{
	public static class FlurryAndroid
	{
		public static void LogEvent(string eventName)
		{
			UnityEngine.Engine.Print("event: " + eventName);
		}
	}
}

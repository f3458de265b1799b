// Stand-in for the Facebook SDK's FB: Init marks it initialized, ActivateApp is printed.
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public static class FB
	{
		public static bool IsInitialized;

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			UnityEngine.Engine.Print("facebook: initialized");
			onInitComplete();
		}

		public static void ActivateApp()
		{
			UnityEngine.Engine.Print("facebook: app activated");
		}
	}
}

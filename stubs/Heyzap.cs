// Stand-in for the Heyzap ads SDK, which is not here: each call prints what the ad network would
// show.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int options)
		{
			System.Console.WriteLine("Ads start for publisher " + publisherId);
		}

		public static void ShowMediationTestSuite()
		{
			System.Console.WriteLine("Ads show the mediation test suite");
		}
	}

	public static class HZInterstitialAd
	{
		public static void Show()
		{
			System.Console.WriteLine("Ads show an interstitial");
		}
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_BOTTOM = "bottom";
		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			System.Console.WriteLine("Ads show a banner at the " + options.Position);
		}

		public static void Hide()
		{
			System.Console.WriteLine("Ads hide the banner");
		}
	}
}

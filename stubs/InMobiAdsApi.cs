// Stand-in for the event arguments of the InMobi ads SDK, which is not here: the plug-in's
// interfaces in src/InMobiAds name them, and no job calls those.
namespace InMobiAds.Api
{
	public class AdLoadFailedEventArgs : System.EventArgs
	{
	}

	public class AdInteractionEventArgs : System.EventArgs
	{
	}

	public class AdRewardActionCompletedEventArgs : System.EventArgs
	{
	}
}

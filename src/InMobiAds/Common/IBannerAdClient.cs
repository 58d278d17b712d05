/*
 * Declares what a platform banner ad client provides: creating a banner from a placement id, a
 * width, a height and an integer position, setting keywords and auto refresh with its interval,
 * loading and destroying it, and raising events for load success or failure, display, dismissal,
 * interaction, leaving the app and completed reward actions.
 */
namespace InMobiAds.Common
{
    using System;
    using InMobiAds.Api;
    
    interface IBannerAdClient
    {
        event EventHandler<EventArgs> OnAdLoadSucceeded;
        event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdDisplayed;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<AdInteractionEventArgs> OnAdInteraction;
        event EventHandler<EventArgs> OnUserLeftApplication;
        event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

        void CreateBannerAd(String placementId, int width, int height, int position);
        void SetKeywords(String keywords);
        void SetEnableAutoRefresh(bool flag);
        void SetRefreshInterval(int interval);
        void LoadAd();
        void DestroyBannerAd();
    }
}

/*
 * Declares what a platform interstitial ad client provides: creating an ad from a placement id,
 * setting keywords, loading it, asking IsReady and calling Show, along with events for receipt,
 * load success or failure, the display steps and display failure, dismissal, interaction, leaving
 * the app and completed reward actions.
 */
namespace InMobiAds.Common
{
    using System;
    using InMobiAds.Api;

    interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdReceived;
        event EventHandler<EventArgs> OnAdLoadSucceeded;
        event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
        event EventHandler<EventArgs> OnAdDisplayFailed;
        event EventHandler<EventArgs> OnAdWillDisplay;
        event EventHandler<EventArgs> OnAdDisplayed;
        event EventHandler<EventArgs> OnAdDismissed;
        event EventHandler<AdInteractionEventArgs> OnAdInteraction;
        event EventHandler<EventArgs> OnUserLeftApplication;
        event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

        void CreateInterstitialAd(String placementId);
        void LoadAd();
        bool IsReady();
        void Show();
        void SetKeywords(String keywords);
    }
}

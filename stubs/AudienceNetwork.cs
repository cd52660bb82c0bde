// Stand-in for Audience Network (Xamarin.Facebook.Ads), an ad service not served here: it prints each ad's placement.
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook.Ads
{
    public static class AudienceNetworkAds { public static void Initialize(Context context) { } }

    public class AdSize { public static readonly AdSize BannerHeight50 = new(); }
    public interface IAd { }
    public class AdError { }

    public interface IInterstitialAdListener
    {
        void OnAdClicked(IAd ad);
        void OnAdLoaded(IAd ad);
        void OnError(IAd ad, AdError error);
        void OnInterstitialDismissed(IAd ad);
        void OnInterstitialDisplayed(IAd ad);
        void OnLoggingImpression(IAd ad);
    }

    public class AdView : Android.Views.View, IAd
    {
        string placementId;
        public AdView(Context context, string placementId, AdSize adSize) => this.placementId = placementId;
        public void LoadAd() => Console.WriteLine("Banner ad: " + placementId);
    }

    public class InterstitialAd : Java.Lang.Object, IAd
    {
        string placementId;
        IInterstitialAdListener listener;
        public InterstitialAd(Context context, string placementId) => this.placementId = placementId;
        /// <summary>
        /// Loading never fails here, so OnError is never called, whereas the real ad can report
        /// errors to the listener.
        /// </summary>
        public void SetAdListener(IInterstitialAdListener adListener) => listener = adListener;
        // Loads later, as the real one does.
        public void LoadAd() => new Handler().Post(() => listener?.OnAdLoaded(this));
        public void Show() => Console.WriteLine("Interstitial ad: " + placementId);
    }
}

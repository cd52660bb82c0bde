/*
 * Launcher activity that reads ad and URL settings from string resources and places a banner ad.
 * After a one-second loading spinner, it opens a JavaScript-enabled WebView at a URL built from
 * those settings and the device's Android ID. CustomWebClient dismisses the spinner whenever a
 * page finishes loading. The first time a finished URL matches the content pattern, it loads the
 * banner and schedules an interstitial for five seconds later. AdListener shows the interstitial
 * as soon as it loads, and the flag field limits this ad step to one run per activity instance.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xamarin.Essentials;
using Xamarin.Facebook.Ads;
namespace videospark
{
    [Activity(Label = "viseosparkactiv", MainLauncher = true)]
    public partial class viseosparkactiv : Activity
    {
        /// <summary>
        /// Created in showdialog and dismissed from CustomWebClient.OnPageFinished.
        /// </summary>
        private ProgressDialog Progressbar;
        string pkgn;
        string path;
        string endp;
        string vertical;
        string ban;
        string inte;
        bool isad;
        /// <summary>
        /// Stays true until the first matching page has started ad loading.
        /// </summary>
        bool flag = true;
        WebView mywebview;
        Xamarin.Facebook.Ads.InterstitialAd mInterstitialAd;
        Xamarin.Facebook.Ads.AdView adView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Layout1);
            // Audience Network is initialized before any ad objects are created below.
            AudienceNetworkAds.Initialize(this);
            pkgn = Resources.GetString(Resource.String.pkgnm);
            path = Resources.GetString(Resource.String.path);
            endp = Resources.GetString(Resource.String.endp);
            vertical = Resources.GetString(Resource.String.vertical);
            ban = Resources.GetString(Resource.String.banner);
            inte = Resources.GetString(Resource.String.inter);
            adView = new AdView(this, ban, AdSize.BannerHeight50);
            LinearLayout adContainer = (LinearLayout)FindViewById(Resource.Id.banner_container);
            adContainer.AddView(adView);
            mInterstitialAd = new Xamarin.Facebook.Ads.InterstitialAd(this, inte);
            mInterstitialAd.SetAdListener(new AdListener(this));
            gotostartAsync();
        }
        public void showdialog()
        {
            Progressbar = new ProgressDialog(this);
            Progressbar.SetCancelable(false);                   // user must wait to let action finish
            Progressbar.SetMessage("Loading");
            Progressbar.SetProgressStyle(ProgressDialogStyle.Spinner);
            Progressbar.Progress = 0;
            Progressbar.Max = 100;
            Progressbar.Show();
        }
        /// <summary>
        /// Back steps through the WebView's history instead of finishing the activity.
        /// </summary>
        public override void OnBackPressed() =>
        mywebview.GoBack();
        mypclXam.MyClass urlbuilder = new mypclXam.MyClass();
        public async Task gotostartAsync()
        {
            // The Android ID becomes part of the URL built below.
            string mydevid = Settings.Secure.GetString(ContentResolver, Settings.Secure.AndroidId);
            try
            {
                // Stores the Adjust ID only when nothing is saved under "adjid" yet. Any exception
                // is swallowed so the page still loads.
                if (Xamarin.Essentials.Preferences.Get("adjid", "") == "")
                {
                    Xamarin.Essentials.Preferences.Set("adjid", Com.Adjust.Sdk.Adjust.Adid);
                }
            }
            catch { }
            // The spinner covers the one-second wait and stays up until the first page finishes.
            showdialog();
            await Task.Delay(1000);
            loadurl(urlbuilder.buildurl(pkgn, mydevid, path));
        }
        public void loadads()
        {
            // After 5000 ms, a fresh interstitial replaces the field. AdListener.OnAdLoaded
            // therefore shows this new instance.
            new Handler().PostDelayed(() =>
            {
                mInterstitialAd = new Xamarin.Facebook.Ads.InterstitialAd(this, inte);
                mInterstitialAd.LoadAd();
                mInterstitialAd.SetAdListener(new AdListener(this));
            },5000);
        }
        public void loadurl(string myurl)
        {
            // The view is looked up on every call. CustomWebClient gets a back-reference so it can
            // reach the spinner, flag and ads.
            mywebview = base.FindViewById<WebView>(Resource.Id.webv);
            mywebview.Settings.JavaScriptEnabled = true;
            mywebview.SetWebViewClient(new CustomWebClient(this));
            mywebview.LoadUrl(myurl);
        }

        public partial class JavascriptResult : Java.Lang.Object, IValueCallback
        {
            /// <summary>
            /// Holds the last callback value as a string, or null when the value is null.
            /// </summary>
            public string Result;
            public void OnReceiveValue(Java.Lang.Object value) => Result = value?.ToString();
        }

        public class CustomWebClient : WebViewClient
        {
            private readonly viseosparkactiv mainactivity;
            public CustomWebClient(viseosparkactiv mainactivity)
            {
                this.mainactivity = mainactivity;
            }
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                try
                {
                    // Errors from dismissing are ignored so the ad check below still runs.
                    mainactivity.Progressbar.Dismiss();
                }
                catch { }
                // If vertical were "news", a URL containing "contentnews" would match, and so
                // would any URL containing "/m.html".
                if (url.Contains("content" + mainactivity.vertical) || url.Contains("/m.html"))
                {
                    // Clearing the flag means later pages or redirects that match do not load ads
                    // again.
                    if (mainactivity.flag)
                    {
                        mainactivity.adView.LoadAd();
                        mainactivity.loadads();
                        mainactivity.flag = false;
                    }
                }
            }
        }

        public class AdListener : Activity, IInterstitialAdListener
        {
            /// <summary>
            /// Kept so OnAdLoaded can reach the activity's current interstitial.
            /// </summary>
            private readonly viseosparkactiv mainactivity;
            public AdListener(viseosparkactiv mainactivity)
            {
                this.mainactivity = mainactivity;
            }
            public void OnAdClicked(IAd p0) { }
            public void OnAdLoaded(IAd p0)
            {
                // Shows whichever interstitial loadads assigned last.
                mainactivity.mInterstitialAd.Show();
            }
            public void OnError(IAd p0, AdError p1) { }
            public void OnInterstitialDismissed(IAd p0) { }
            public void OnInterstitialDisplayed(IAd p0) { }
            public void OnLoggingImpression(IAd p0) { }
        }
    }
}

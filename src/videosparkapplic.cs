/*
 * Starts the Adjust SDK when the app process is created and forwards each activity's pause and
 * resume to it so that sessions are tracked. When the SDK reports a deep link, the link is
 * URL-encoded and saved in Xamarin.Essentials preferences under "dlink" for other code to read.
 * The attribution and tracking-result callbacks are implemented with empty bodies.
 */
using System;
using System.Net;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;

namespace videospark
{
    [Application(AllowBackup = true)]
    public class videosparkapplic : Application,
    Com.Adjust.Sdk.IOnAttributionChangedListener,
    Com.Adjust.Sdk.IOnSessionTrackingFailedListener,
    Com.Adjust.Sdk.IOnSessionTrackingSucceededListener,
    Com.Adjust.Sdk.IOnEventTrackingFailedListener,
    Com.Adjust.Sdk.IOnEventTrackingSucceededListener,
    Com.Adjust.Sdk.IOnDeeplinkResponseListener
    {
        /// <summary>
        /// The Android runtime uses this (IntPtr, JniHandleOwnership) constructor to build the
        /// managed Application from its Java peer.
        /// </summary>
        public videosparkapplic(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Every setting, including the deep link listener, is applied to this config before
            // Adjust.OnCreate receives it.
            Com.Adjust.Sdk.AdjustConfig adjconfig = new Com.Adjust.Sdk.AdjustConfig(this, "YOUR_ADJUST_APP_TOKEN", Com.Adjust.Sdk.AdjustConfig.EnvironmentProduction);
            adjconfig.SetLogLevel(Com.Adjust.Sdk.LogLevel.Verbose);
            adjconfig.SetSendInBackground(true);
            adjconfig.SetOnDeeplinkResponseListener(this);
            Com.Adjust.Sdk.Adjust.OnCreate(adjconfig);
            // One callback object covers every activity, so pause and resume reach the SDK
            // whichever screen is in front.
            RegisterActivityLifecycleCallbacks(new ActivityLifecycleCallbacks());
        }

        public void OnAttributionChanged(Com.Adjust.Sdk.AdjustAttribution attribution){}

        public void OnFinishedSessionTrackingFailed(Com.Adjust.Sdk.AdjustSessionFailure sessionFailure){}

        public void OnFinishedSessionTrackingSucceeded(Com.Adjust.Sdk.AdjustSessionSuccess sessionSuccess){}

        public void OnFinishedEventTrackingFailed(Com.Adjust.Sdk.AdjustEventFailure eventFailure){}

        public void OnFinishedEventTrackingSucceeded(Com.Adjust.Sdk.AdjustEventSuccess eventSuccess){}

        public bool LaunchReceivedDeeplink(Android.Net.Uri deeplink)
        {
            Xamarin.Essentials.Preferences.Set("dlink", WebUtility.UrlEncode(deeplink.ToString()));
            return false;
        }

        /// <summary>
        /// Only the pause and resume callbacks do any work.
        /// </summary>
        private class ActivityLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks
        {
            public void OnActivityPaused(Activity activity) =>
                Com.Adjust.Sdk.Adjust.OnPause();
            public void OnActivityResumed(Activity activity) =>
                Com.Adjust.Sdk.Adjust.OnResume();
            public void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState) { }
            public void OnActivityDestroyed(Activity activity) { }
            public void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState) { }
            public void OnActivityStarted(Activity activity) { }
            public void OnActivityStopped(Activity activity) { }
        }
    }
}

// Stand-in for the Adjust SDK binding (attribution, an ad service), not served here: it keeps what the app hands it.
using Android.Content;

namespace Com.Adjust.Sdk
{
    public enum LogLevel { Verbose }

    public class AdjustConfig
    {
        public const string EnvironmentProduction = "production";
        public string AppToken, Environment;
        public LogLevel? LogLevel;
        public bool SendInBackground;
        public IOnDeeplinkResponseListener DeeplinkResponseListener;
        public AdjustConfig(Context context, string appToken, string environment) => (AppToken, Environment) = (appToken, environment);
        public void SetLogLevel(LogLevel logLevel) => LogLevel = logLevel;
        public void SetSendInBackground(bool enabled) => SendInBackground = enabled;
        public void SetOnDeeplinkResponseListener(IOnDeeplinkResponseListener listener) => DeeplinkResponseListener = listener;
    }

    public class Adjust
    {
        public static AdjustConfig Config;
        public static bool SessionRunning;
        // None until the first session.
        public static string Adid;
        public static void OnCreate(AdjustConfig config) => Config = config;
        /// <summary>
        /// Makes a random adid at once on the first resume, unlike the real SDK, which gets its
        /// adid from the Adjust backend after the install is tracked, so it can stay null longer.
        /// </summary>
        public static void OnResume() => (SessionRunning, Adid) = (true, Adid ?? Guid.NewGuid().ToString("N"));
        public static void OnPause() => SessionRunning = false;
    }

    public class AdjustAttribution { }
    public class AdjustSessionFailure { }
    public class AdjustSessionSuccess { }
    public class AdjustEventFailure { }
    public class AdjustEventSuccess { }
    public interface IOnAttributionChangedListener { void OnAttributionChanged(AdjustAttribution attribution); }
    public interface IOnSessionTrackingFailedListener { void OnFinishedSessionTrackingFailed(AdjustSessionFailure failure); }
    public interface IOnSessionTrackingSucceededListener { void OnFinishedSessionTrackingSucceeded(AdjustSessionSuccess success); }
    public interface IOnEventTrackingFailedListener { void OnFinishedEventTrackingFailed(AdjustEventFailure failure); }
    public interface IOnEventTrackingSucceededListener { void OnFinishedEventTrackingSucceeded(AdjustEventSuccess success); }
    public interface IOnDeeplinkResponseListener { bool LaunchReceivedDeeplink(Android.Net.Uri deeplink); }
}

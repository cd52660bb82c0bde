/*
 * Drives the app through the host classes with xUnit. Each test gets a fresh instance whose
 * constructor sends console output into a buffer and runs the application's OnCreate. Tests then
 * launch activities through Instrumentation and check the printed lines, the inflated views, and
 * the static Preferences and Adjust state. Waits are needed because page-finished and ad-loaded
 * callbacks arrive later through Handler posts.
 */
using Android.App;
using Android.Provider;
using Android.Views;
using Android.Webkit;
using Com.Adjust.Sdk;
using videospark;
using Xamarin.Essentials;
using Xunit;

// One class: Preferences and Adjust are static, as on one device.
public class AppTests
{
    const string Site = "https://videospark.example/";
    readonly StringWriter screen = new();
    readonly Instrumentation host = new();
    readonly videosparkapplic app = new(IntPtr.Zero, default);

    public AppTests()
    {
        Console.SetOut(screen);
        app.OnCreate();
    }

    /// <summary>
    /// Polls for up to 30 seconds and fails the test if the condition never holds.
    /// </summary>
    static void WaitFor(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, 30000));

    static WebView Web(Activity activity) => activity.FindViewById<WebView>(Resource.Id.webv);

    /// <summary>
    /// Counts matches by splitting: two matches in the output leave three pieces, so 3 - 1 = 2.
    /// </summary>
    int Count(string text) => screen.ToString().Split(text).Length - 1;

    viseosparkactiv Launch()
    {
        var activity = new viseosparkactiv();
        host.CallActivityOnCreate(activity, null);
        host.CallActivityOnResume(activity);
        // Returns only once the output ends with the dialog's closing line, which the start-up
        // test expects to follow the first WebView line.
        WaitFor(() => screen.ToString().EndsWith("closed\n"));
        return activity;
    }

    [Fact]
    public void StartUpConfiguresAdjust()
    {
        var c = Adjust.Config;
        Assert.Equal(("YOUR_ADJUST_APP_TOKEN", "production", LogLevel.Verbose, true, app), (c.AppToken, c.Environment, c.LogLevel.Value, c.SendInBackground, c.DeeplinkResponseListener));
    }

    [Fact]
    public void ResumeAndPauseReachAdjust()
    {
        host.CallActivityOnResume(new viseosparkactiv());
        Assert.True(Adjust.SessionRunning);
        // A different activity instance is enough, because the session flag is static.
        host.CallActivityOnPause(new viseosparkactiv());
        Assert.False(Adjust.SessionRunning);
    }

    [Fact]
    public void DeepLinkIsStoredEncodedOverTheLastAndNotOpened()
    {
        Assert.False(app.LaunchReceivedDeeplink(Android.Net.Uri.Parse("app://first")));
        app.LaunchReceivedDeeplink(Android.Net.Uri.Parse("app://x?a=1&b=2"));
        // Only the second link is kept, with ':' '/' '?' '=' '&' percent-encoded as %3A %2F %3F
        // %3D %26.
        Assert.Equal("app%3A%2F%2Fx%3Fa%3D1%26b%3D2", Preferences.Get("dlink", ""));
    }

    [Fact]
    public void LaunchShowsBannerAndDialogThenOpensTheStartUrl()
    {
        Preferences.Set("adjid", "id1");
        Preferences.Set("dlink", "link1");
        var activity = Launch();
        var devid = Settings.Secure.GetString(null, Settings.Secure.AndroidId);
        Assert.Equal($"Dialog: Loading (not cancellable)\nWebView: {Site}?pkgn=com.videospark.app&devid={devid}&adjid=id1&dlink=link1\nDialog closed\n", screen.ToString());
        Assert.IsType<Xamarin.Facebook.Ads.AdView>(activity.FindViewById<ViewGroup>(Resource.Id.banner_container).GetChildAt(0));
        Assert.True(Web(activity).Settings.JavaScriptEnabled);
    }

    [Fact]
    public void FirstContentPageShowsBothAds()
    {
        Web(Launch()).LoadUrl(Site + "contentvideo");
        WaitFor(() => Count("Interstitial ad: YOUR_INTERSTITIAL_PLACEMENT_ID") == 1);
        Assert.Equal(1, Count("Banner ad: YOUR_BANNER_PLACEMENT_ID"));
    }

    [Fact]
    public void AdsLoadOnceAndOnlyOnAdPages()
    {
        var web = Web(Launch());
        Assert.Equal(0, Count("Banner ad"));
        web.LoadUrl(Site + "m.html");
        WaitFor(() => Count("Banner ad") == 1);
        web.LoadUrl(Site + "contentvideo");
        // So that it shows in no later test.
        WaitFor(() => Count("Interstitial ad") == 1);
        Assert.Equal(1, Count("Banner ad"));
    }

    [Fact]
    public void BackGoesBackInTheWebView()
    {
        var activity = Launch();
        var start = Web(activity).Url;
        Web(activity).LoadUrl(Site + "page2");
        activity.OnBackPressed();
        Assert.Equal(start, Web(activity).Url);
    }

    [Fact]
    public void AdjustIdIsStoredOnceAdjustHasOne()
    {
        Preferences.Set("adjid", null);
        Adjust.Adid = null;
        // Adjust has no id before the first resume, so the first start URL has an empty adjid.
        // That resume gives Adjust an id, which the second launch is expected to carry.
        Assert.Contains("&adjid=&", Web(Launch()).Url);
        Assert.Contains("&adjid=" + Adjust.Adid + "&", Web(Launch()).Url);
    }

    [Fact]
    public void BuildUrlAddsWhatIsStored()
    {
        Preferences.Set("adjid", "a");
        Preferences.Set("dlink", "l");
        // Parts are joined as given, with no separator added after the path and no encoding.
        Assert.Equal("h/?pkgn=p&devid=d&adjid=a&dlink=l", new mypclXam.MyClass().buildurl("p", "d", "h/"));
    }
}

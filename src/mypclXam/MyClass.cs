using Xamarin.Essentials;

namespace mypclXam
{
    public class MyClass
    {
        // Values go in as stored: the deep link is URL-encoded already.
        public string buildurl(string pkgn, string mydevid, string path) =>
            path + "?pkgn=" + pkgn + "&devid=" + mydevid + "&adjid=" + Preferences.Get("adjid", "") + "&dlink=" + Preferences.Get("dlink", "");
    }
}

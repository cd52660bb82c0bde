// Stand-in for Android (Mono.Android), which no machine here has: the host's part of what the app calls.
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Java.Lang { public class Object { } }

namespace Android.Runtime { public enum JniHandleOwnership { DoNotTransfer } }

namespace Android.Net
{
    public class Uri
    {
        string text;
        public static Uri Parse(string text) => new Uri { text = text };
        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public class Bundle { }

    public class Handler
    {
        // One action at a time, in order, as on the main looper.
        static readonly TaskScheduler looper = new ConcurrentExclusiveSchedulerPair().ExclusiveScheduler;
        public void Post(Action action) => PostDelayed(action, 0);
        public void PostDelayed(Action action, long delayMillis) => Task.Delay((int)delayMillis).ContinueWith(_ => action(), looper);
    }
}

namespace Android.Content
{
    public class ContentResolver { }

    public class Context : Java.Lang.Object
    {
        /// <summary>
        /// Each access gives new Resources that read the app assembly's Resource class and XML
        /// files in a Resources folder beside it, whereas Android reads compiled resources from the
        /// app package.
        /// </summary>
        public Resources Resources => new() { App = GetType().Assembly };
        public ContentResolver ContentResolver { get; } = new();
    }

    // A missing resource throws, as on Android.
    public class Resources
    {
        internal Assembly App;
        FieldInfo[] Fields(string kind) => App.GetType(App.GetName().Name + ".Resource+" + kind).GetFields();
        string Name(string kind, int id) => Fields(kind).First(f => (int)f.GetValue(null) == id).Name;
        internal int Id(string name) => (int)Fields("Id").First(f => f.Name == name).GetValue(null);
        XElement Load(string file) => XElement.Load(Path.Combine(Path.GetDirectoryName(App.Location), "Resources", file));
        internal XElement Layout(int id) => Load("layout/" + Name("Layout", id) + ".xml");
        public string GetString(int id) => Load("values/strings.xml").Elements().First(e => (string)e.Attribute("name") == Name("String", id)).Value;
    }
}

namespace Android.Provider
{
    public class Settings
    {
        public class Secure
        {
            public const string AndroidId = "android_id";
            static readonly string androidId = Random.Shared.NextInt64().ToString("x16");
            /// <summary>
            /// Ignores both arguments and gives one random 16-hex-digit value per run, whereas on
            /// Android each setting name gives its own value and android_id stays the same across
            /// runs of the app.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => androidId;
        }
    }
}

namespace Android.App
{
    public class ApplicationAttribute : Attribute { public bool AllowBackup { get; set; } }

    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        internal static List<IActivityLifecycleCallbacks> Callbacks = new();
        /// <summary>
        /// Each new Application empties the shared static list, so only the latest one's callbacks
        /// reach activities, whereas on Android every Application keeps its own list.
        /// </summary>
        public Application(IntPtr javaReference, Runtime.JniHandleOwnership transfer) => Callbacks.Clear();
        public virtual void OnCreate() { }
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Add(callback);

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : Context
    {
        List<View> views = new();
        protected internal virtual void OnCreate(Bundle savedInstanceState) => Application.Callbacks.ForEach(c => c.OnActivityCreated(this, savedInstanceState));
        protected internal virtual void OnResume() => Application.Callbacks.ForEach(c => c.OnActivityResumed(this));
        protected internal virtual void OnPause() => Application.Callbacks.ForEach(c => c.OnActivityPaused(this));
        public virtual void OnBackPressed() { }
        public void SetContentView(int layoutResID) => Inflate(Resources.Layout(layoutResID));
        public View FindViewById(int id) => views.Find(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        View Inflate(XElement element)
        {
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes().First(t => t.Name == element.Name.LocalName));
            var id = (string)element.Attribute(XName.Get("id", "http://schemas.android.com/apk/res/android"));
            view.Id = id == null ? 0 : Resources.Id(id.Split('/')[1]);
            foreach (var child in element.Elements()) ((ViewGroup)view).AddView(Inflate(child));
            views.Add(view);
            return view;
        }
    }

    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);
        public void CallActivityOnResume(Activity activity) => activity.OnResume();
        public void CallActivityOnPause(Activity activity) => activity.OnPause();
    }

    public enum ProgressDialogStyle { Spinner }

    public class ProgressDialog
    {
        string message;
        bool cancelable = true, showing;
        public ProgressDialog(Context context) { }
        public int Progress, Max;
        public void SetCancelable(bool flag) => cancelable = flag;
        public void SetMessage(string text) => message = text;
        public void SetProgressStyle(ProgressDialogStyle style) { }
        public void Show()
        {
            showing = true;
            Console.WriteLine("Dialog: " + message + (cancelable ? "" : " (not cancellable)"));
        }
        public void Dismiss()
        {
            if (showing) Console.WriteLine("Dialog closed");
            showing = false;
        }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object { public int Id { get; set; } }

    public class ViewGroup : View
    {
        List<View> children = new();
        public void AddView(View child) => children.Add(child);
        public View GetChildAt(int index) => children[index];
    }
}

namespace Android.Widget { public class LinearLayout : ViewGroup { } }

namespace Android.Webkit
{
    public interface IValueCallback { void OnReceiveValue(Java.Lang.Object value); }

    public class WebSettings { public bool JavaScriptEnabled { get; set; } }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    // Prints each page's URL, the pages being remote.
    public class WebView : View
    {
        List<string> history = new();
        WebViewClient client;
        public WebSettings Settings { get; } = new();
        public string Url => history.LastOrDefault();
        public void SetWebViewClient(WebViewClient webViewClient) => client = webViewClient;
        public void LoadUrl(string url)
        {
            history.Add(url);
            Show();
        }
        public void GoBack()
        {
            if (history.Count < 2) return;
            history.RemoveAt(history.Count - 1);
            Show();
        }

        void Show()
        {
            var url = Url;
            Console.WriteLine("WebView: " + url);
            // Every load reports finished later with no fetch and no failure, whereas a real
            // WebView fetches the page and can report errors.
            new Handler().Post(() => client?.OnPageFinished(this, url));
        }
    }
}

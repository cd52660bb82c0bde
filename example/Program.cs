// Plays Android's part: starts the app and its launcher activity.
using System.Reflection;
using Android.App;
using videospark;

new videosparkapplic(IntPtr.Zero, default).OnCreate();
var activity = (Activity)Activator.CreateInstance(typeof(videosparkapplic).Assembly.GetTypes()
    .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
var host = new Instrumentation();
host.CallActivityOnCreate(activity, null);
host.CallActivityOnResume(activity);
Console.ReadLine();
host.CallActivityOnPause(activity);

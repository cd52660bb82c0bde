// Stand-in for Xamarin.Essentials.Preferences, which throws off a device: kept in memory for the run.
namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static Dictionary<string, string> values = new();
        public static string Get(string key, string defaultValue) => values.GetValueOrDefault(key, defaultValue);
        // As on a device, null removes the key.
        public static void Set(string key, string value)
        {
            if (value == null) values.Remove(key);
            else values[key] = value;
        }
    }
}

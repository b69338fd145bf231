// Stand-in for Unity's Handheld: the device's activity indicator, which keeps whether it shows.
namespace UnityEngine
{
    public static class Handheld
    {
        public static bool isActivityIndicatorShown { get; private set; }

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() => isActivityIndicatorShown = true;
        public static void StopActivityIndicator() => isActivityIndicatorShown = false;
    }
}

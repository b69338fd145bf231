// Stand-in for Unity's Screen: the window the game starts with, until SetResolution changes it.
namespace UnityEngine
{
    public static class Screen
    {
        internal const int startWidth = 1280;
        internal const int startHeight = 720;

        public static int width { get; private set; } = startWidth;
        public static int height { get; private set; } = startHeight;

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}

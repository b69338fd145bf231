// Stand-in for Unity's Application: its folders beside the build, and the machine's language.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PersistentData");
        public static string streamingAssetsPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets");

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Any other language gives English in this stub; Unity reports many more
                // languages.
                switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.Chinese;
                    default: return SystemLanguage.English;
                }
            }
        }
    }
}

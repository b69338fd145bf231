// Stand-in for Unity's SystemLanguage: the languages that the game tells apart.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English,
        Japanese,
        ChineseSimplified,
        ChineseTraditional,
    }
}

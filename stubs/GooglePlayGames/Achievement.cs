// Stand-in for Google Play Games' Achievement.
namespace GooglePlayGames.BasicApi
{
    public class Achievement
    {
        public bool IsUnlocked { get; internal set; }
    }
}

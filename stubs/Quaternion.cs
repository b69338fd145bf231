// Stand-in for Unity's Quaternion: the dialogs are placed unrotated.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }
}

// Stand-in for Unity's AudioSource: no sound here, only whether it is muted.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public bool mute;
    }
}

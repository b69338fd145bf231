// Stand-in for Unity's Sprite: an image, with no art here.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}

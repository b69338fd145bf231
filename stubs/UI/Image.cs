// Stand-in for Unity UI's Image.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
        public Sprite sprite;
    }
}

// Stand-in for Unity UI's ScrollRect: the content it scrolls.
namespace UnityEngine.UI
{
    public class ScrollRect : Component
    {
        public RectTransform content;
    }
}

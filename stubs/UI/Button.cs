// Stand-in for Unity UI's Button: its click event, and the Image on its GameObject.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
        public Image image => gameObject.GetComponent<Image>();
    }
}

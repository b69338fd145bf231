// Stand-in for Unity's UnityEvent: listeners added, removed and invoked.
namespace UnityEngine.Events
{
    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void RemoveAllListeners() => listeners = null;
        public void Invoke() => listeners?.Invoke();
    }
}

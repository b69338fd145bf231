// Stand-in for Unity's MonoBehaviour: its messages are sent by name, and its coroutines stepped by EngineLoop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;
        // Each coroutine and the time it resumes at
        readonly Dictionary<IEnumerator, double> coroutines = new Dictionary<IEnumerator, double>();

        internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        // Runs to the first yield, as Unity does.
        public void StartCoroutine(IEnumerator routine) => Step(routine);

        // WaitForSeconds waits that long; any other value, one frame.
        void Step(IEnumerator routine)
        {
            if (!routine.MoveNext())
            {
                coroutines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            coroutines[routine] = EngineLoop.time + (wait == null ? 0 : wait.seconds);
        }

        internal void StepCoroutines()
        {
            foreach (KeyValuePair<IEnumerator, double> coroutine in new List<KeyValuePair<IEnumerator, double>>(coroutines))
            {
                if (coroutine.Value <= EngineLoop.time) Step(coroutine.Key);
            }
        }
    }
}

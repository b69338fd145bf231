// The engine's loop, which Unity itself runs and the host drives here: frames, and quitting.
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static double time => clock.Elapsed.TotalSeconds;

        // One frame: Start the first time, Update, then the coroutines.
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started) behaviour.Send("Start");
                behaviour.started = true;
                behaviour.Send("Update");
            }
            Behaviours().ForEach(behaviour => behaviour.StepCoroutines());
        }

        // Quits as Unity does: OnApplicationQuit, PlayerPrefs saved; then the next start begins afresh, with the prefs read from their file.
        public static void Quit()
        {
            Behaviours().ForEach(behaviour => behaviour.Send("OnApplicationQuit"));
            PlayerPrefs.Save();
            PlayerPrefs.Unload();
            new List<GameObject>(GameObject.scene).ForEach(Object.Destroy);
            Screen.SetResolution(Screen.startWidth, Screen.startHeight, true, 0);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in GameObject.FindActive())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour && !behaviour.destroyed) behaviours.Add(behaviour);
                }
            }
            return behaviours;
        }
    }
}

using UnityEngine;

// The host: loads the boot scene, runs the engine's loop for a few frames, and quits.
public static class Program
{
    public static void Main()
    {
        BootScene.Load();
        for (int frame = 0; frame < 3; frame++)
        {
            EngineLoop.Frame();
        }
        Debug.Log("The game is up: " + GameManager.Instance.gameObject.name + " is in the scene.");
        EngineLoop.Quit();
    }
}

using UnityEngine;

// The boot scene, built as Unity would load it: the GameManager, tagged "GameManager", and the SoundManager with its bgm and se.
public static class BootScene
{
    public static void Load()
    {
        GameObject soundObject = new GameObject("SoundManager");
        SoundManager soundManager = soundObject.AddComponent<SoundManager>();
        soundManager.bgm = soundObject.AddComponent<AudioSource>();
        soundManager.se = soundObject.AddComponent<AudioSource>();

        GameObject gameObject = new GameObject("GameManager");
        gameObject.tag = "GameManager";
        gameObject.AddComponent<GameManager>();
    }
}

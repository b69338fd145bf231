/*
 * Found in the scene on first access and then cached, it holds the bgm and se audio sources.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager instance;
    public static SoundManager Instance
    {
        get
        {
            if (null == instance)
            {
                //  シーン内に存在するオブジェクトを返します。
                instance = (SoundManager)FindObjectOfType(typeof(SoundManager));
            }
            return instance;
        }
    }

    public AudioSource bgm;
    public AudioSource se;
}

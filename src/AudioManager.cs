using UnityEngine;

/// <summary> 背景音乐 </summary>
public class AudioManager : UnityDoDesSingle<AudioManager>
{
    public AudioSource bg;

    void Awake()
    {
        bg = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBg()
    {
        bg.Play();
    }

    public void PauseBg()
    {
        bg.Pause();
    }
}

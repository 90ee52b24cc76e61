using System;
using UnityEngine;

/// <summary>
/// Sits on the persistent object and hands its clip on to a static that any scene can play.
/// </summary>
[Serializable]
public class StaticAudioManager : MonoBehaviour
{
    public static AudioClip fontFlyIn_staitc;
    public AudioClip fontFlyIn;

    public void Awake()
    {
        StaticAudioManager.fontFlyIn_staitc = this.fontFlyIn;
        return;
    }
}

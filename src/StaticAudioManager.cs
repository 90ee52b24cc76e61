using System;
using UnityEngine;

/// <summary>
/// Sits on the persistent object and hands its clips on to statics that any scene can play.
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

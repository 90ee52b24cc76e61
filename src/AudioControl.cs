/*
 * When PlayerInformation.effectSound is 1, Awake switches off this object's AudioSource component.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class AudioControl : MonoBehaviour
{
    public void Awake()
    {
        if (PlayerInformation.effectSound == 1)
        {
            base.audio.enabled = false;
        }
        return;
    }
}

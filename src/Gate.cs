/*
 * StartGate plays the Animation component that must sit on the gate's own object.
 */
using System;
using UnityEngine;

[Serializable]
public class Gate : MonoBehaviour
{
    public void StartGate()
    {
        base.animation.Play();
        return;
    }
}

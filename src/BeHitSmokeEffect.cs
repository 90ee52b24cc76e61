/*
 * Fades the particle system's start alpha down in steps repeated every 0.02 s. StartSmoke keeps
 * the smoke running with alpha no lower than 0.1. StartSmoke1 runs automatically when modeNum is
 * 1; it fades to near zero, then stops emitting and destroys the object.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class BeHitSmokeEffect : MonoBehaviour
{
    public int modeNum;

    public void Start()
    {
        if (this.modeNum == 1)
        {
            this.StartSmoke1();
        }
        return;
    }

    public void StartSmoke()
    {
        // startColor is a value, so it is copied, changed and assigned back.
        Color startColor = base.particleSystem.startColor;
        startColor.a = 1f;
        base.particleSystem.startColor = startColor;
        // The IsInvoking guard keeps repeated calls from stacking extra repeats, though each call
        // still resets alpha to 1.
        if (!this.IsInvoking("PlaySmoke"))
        {
            base.particleSystem.Play();
            this.InvokeRepeating("PlaySmoke", 0.02f, 0.02f);
        }
        return;
    }

    public void PlaySmoke()
    {
        // The floor of 0.1 means this fade never finishes, so the repeat is never cancelled.
        float alpha = Mathf.Clamp(base.particleSystem.startColor.a - (0.1f * Time.deltaTime), 0.1f, 1f);
        Color startColor = base.particleSystem.startColor;
        startColor.a = alpha;
        base.particleSystem.startColor = startColor;
        return;
    }

    public void StartSmoke1()
    {
        Color startColor = base.particleSystem.startColor;
        startColor.a = 1f;
        base.particleSystem.startColor = startColor;
        if (!this.IsInvoking("PlaySmoke1"))
        {
            base.particleSystem.Play();
            this.InvokeRepeating("PlaySmoke1", 0.02f, 0.02f);
        }
        return;
    }

    public void PlaySmoke1()
    {
        // At a 0.02 s frame time, each tick removes 0.002, so going from 1 down to 0.01 takes
        // about 495 ticks, roughly 9.9 s.
        float alpha = base.particleSystem.startColor.a - (0.1f * Time.deltaTime);
        Color startColor = base.particleSystem.startColor;
        startColor.a = alpha;
        base.particleSystem.startColor = startColor;
        if (!(base.particleSystem.startColor.a > 0.01f))
        {
            base.particleSystem.Stop();
            // The 3 second delay gives particles already emitted time to play out before the
            // object is removed.
            UnityEngine.Object.Destroy(base.gameObject, 3f);
            this.CancelInvoke("PlaySmoke1");
        }
        return;
    }
}

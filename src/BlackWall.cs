/*
 * Fades a full-screen sprite from transparent to opaque and waits delayOpen seconds. It then runs
 * the optional callback and fades the sprite back out, after which the object is deactivated. The
 * state field selects the phase: 0 means closing (fade in) and 1 means opening (fade out).
 */
using System;
using Boo.Lang;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class BlackWall : MonoBehaviour
{
    public float closeSpeed;
    public float openSpeed;
    public float delayOpen;
    public exSprite blackWallBG;
    public ICallable func;
    public int state;

    public BlackWall()
    {
        // Both speeds are in alpha per second, so the default 2 makes each fade take about 0.5 s.
        this.closeSpeed = 2f;
        this.openSpeed = 2f;
    }

    /// <summary>
    /// This overload does not clear func, so a callback stored by an earlier call to the other
    /// overload runs again.
    /// </summary>
    public void ActiveBlackWall()
    {
        this.state = 0;
        Color color = this.blackWallBG.color;
        color.a = 0f;
        this.blackWallBG.color = color;
        base.gameObject.SetActive(true);
        return;
    }

    public void ActiveBlackWall(ICallable func)
    {
        this.func = func;
        this.state = 0;
        Color color = this.blackWallBG.color;
        color.a = 0f;
        this.blackWallBG.color = color;
        base.gameObject.SetActive(true);
        return;
    }

    public void Update()
    {
        if (this.state == 0)
        {
            // With closeSpeed 2 at 60 fps, alpha rises by about 0.033 per frame.
            float alpha = this.blackWallBG.color.a + (Time.deltaTime * this.closeSpeed);
            Color color = this.blackWallBG.color;
            color.a = alpha;
            this.blackWallBG.color = color;
            if (!(this.blackWallBG.color.a < 1f))
            {
                Color finalColor = this.blackWallBG.color;
                finalColor.a = 1f;
                this.blackWallBG.color = finalColor;
                // Alpha stays at 1 on later frames, so the guard stops Open from being scheduled
                // again every frame.
                if (!this.IsInvoking("Open"))
                {
                    this.Invoke("Open", this.delayOpen);
                }
            }
        }
        else
        {
            float alpha = this.blackWallBG.color.a - (Time.deltaTime * this.openSpeed);
            Color color = this.blackWallBG.color;
            color.a = alpha;
            this.blackWallBG.color = color;
            if (!(this.blackWallBG.color.a > 0))
            {
                // The state is reset to 0 here, so the next activation begins with a fade in.
                this.state = 0;
                Color finalColor = this.blackWallBG.color;
                finalColor.a = 0f;
                this.blackWallBG.color = finalColor;
                base.gameObject.SetActive(false);
            }
        }
        return;
    }

    public void Open()
    {
        // The callback runs once, when the fade out starts and the sprite is still fully opaque.
        this.state = 1;
        if (this.func != null)
        {
            this.func.Call(new object[0]);
        }
        return;
    }

    public void StopBlackWall()
    {
        // This only disables Update, so the sprite stays at whatever alpha it had and the object
        // stays active.
        this.enabled = false;
        return;
    }
}

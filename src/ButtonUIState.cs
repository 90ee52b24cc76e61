/*
 * ClickFalse marks the button off and shows frame offFrame from the sprite's own atlas; nothing
 * here turns it back on.
 */
using System;
using UnityEngine;

/// <summary>
/// A two-state toggle button.
/// </summary>
[Serializable]
public class ButtonUIState : MonoBehaviour
{
    public bool state = true;
    public exSprite sprite;
    public int offFrame;

    public void ClickFalse()
    {
        this.state = false;
        this.sprite.SetSprite(this.sprite.atlas, this.offFrame, false);
        return;
    }
}

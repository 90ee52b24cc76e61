/*
 * Plays background music picked at random from one of two clip lists and queues the next pick when
 * the current clip ends. VolumeTurnDown and VolumeTurnUp fade the shared AudioSource volume in
 * small repeated steps.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class BGM : MonoBehaviour
{
    public AudioClip[] bossBGMs;
    public AudioClip[] normalBGMs;
    public int bgmLength;

    public void Start()
    {
        // Music starts only when the stored bgm setting is 0; any other value leaves the source
        // silent.
        if (PlayerInformation.bgm == 0)
        {
            this.Play();
        }
        return;
    }

    public void Play()
    {
        // Scene index 4 draws from bossBGMs and every other scene draws from normalBGMs.
        if (PlayerInformation.sceneIndex != 4)
        {
            AudioClip clip = this.normalBGMs[UnityEngine.Random.Range(0, this.normalBGMs.Length)];
            // The clip length is cut to whole seconds, so a 125.7 s clip stores 125.
            this.bgmLength = (int) clip.length;
            base.audio.clip = clip;
            base.audio.Play();
        }
        else
        {
            AudioClip clip = this.bossBGMs[UnityEngine.Random.Range(0, this.bossBGMs.Length)];
            this.bgmLength = (int) clip.length;
            base.audio.clip = clip;
            base.audio.Play();
        }
        // Play reschedules itself at the stored length plus 2 seconds (127 s in the example
        // above), giving a short gap before the next random clip.
        this.Invoke("Play", this.bgmLength + 2);
        return;
    }

    public void VolumeTurnDown()
    {
        this.InvokeRepeating("VolumeTurnDown2", 0.03f, 0.03f);
        return;
    }

    public void VolumeTurnDown2()
    {
        // Each tick runs every 0.03 s but subtracts the last frame's deltaTime, so the fade speed
        // follows the frame rate.
        base.audio.volume = Mathf.Clamp01(base.audio.volume - UnityEngine.Time.deltaTime);
        if (base.audio.volume == 0f)
        {
            this.CancelInvoke("VolumeTurnDown2");
            base.audio.volume = 0f;
        }
        return;
    }

    public void VolumeTurnUp()
    {
        this.InvokeRepeating("VolumeTurnUp2", 0.03f, 0.03f);
        return;
    }

    public void VolumeTurnUp2()
    {
        // Fading up stops at 0.2; because Clamp returns exactly 0.2f, the equality test below is
        // reached.
        base.audio.volume = Mathf.Clamp(base.audio.volume + UnityEngine.Time.deltaTime, 0f, 0.2f);
        if (base.audio.volume == 0.2f)
        {
            this.CancelInvoke("VolumeTurnUp2");
            base.audio.volume = 0.2f;
        }
        return;
    }
}

/*
 * On Start, a coroutine plays radarLockedTarget twice, 0.1 seconds apart, at this object's
 * position, through temporary one-shot sources.
 */
using System;
using System.Collections;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class AudioManager : MonoBehaviour
{
    public AudioClip radarLockedTarget;

    public void Start()
    {
        this.StartCoroutine_Auto(this.PlayRadarLockedTarget());
        return;
    }

    public IEnumerator PlayRadarLockedTarget()
    {
        AudioSource.PlayClipAtPoint(this.radarLockedTarget, this.transform.position);
        yield return new WaitForSeconds(0.1f);
        AudioSource.PlayClipAtPoint(this.radarLockedTarget, this.transform.position);
        yield break;
    }
}

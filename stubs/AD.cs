// Stand-in for the ad service, which is not rebuilt: the scene puts it on the persistent object
// tagged DontDestroyOnLoad. A video is ready unless the scene says otherwise, and watching one
// plays it to its end at once.
using System;
using UnityEngine;

public class AD : MonoBehaviour
{
    public bool videoReady = true;

    public bool HasUnityAD()
    {
        return this.videoReady;
    }

    public void WatchVideo(Action finished)
    {
        Engine.Log("ad video watched");
        finished();
    }
}

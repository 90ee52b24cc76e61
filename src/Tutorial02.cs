/*
 * Shows the second tutorial overlay once, in mission 1, while its saved flag is unset. The game is
 * paused during the display, and a touch dismisses the overlay, but only after 2 real seconds.
 * Dismissing saves the flag and removes the object.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class Tutorial02 : MonoBehaviour
{
    public GameObject root;
    public bool activeTouch;
    public bool showing;
    public float time;

    public void Start()
    {
        if ((PlayerInformation.missionNum == 1) && (PlayerPrefs.GetInt("Tutorial02", 0) == 0))
        {
            // The 2 second delay counts scaled time, so the overlay appears after the mission has
            // run for 2 s.
            this.Invoke("ShowTutorial", 2f);
        }
        else
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        return;
    }

    public void ShowTutorial()
    {
        // With the time scale at 0, scaled timers stop, so the display time is taken from the real
        // clock.
        Time.timeScale = 0f;
        this.showing = true;
        this.time = Time.realtimeSinceStartup;
        this.root.SetActive(true);
        return;
    }

    public void DelayActive()
    {
        this.activeTouch = true;
        return;
    }

    public void Update()
    {
        // Touches are ignored until activeTouch is set, so a touch already held when the overlay
        // opens does not close it at once.
        if (this.activeTouch && (Input.touchCount > 0))
        {
            Time.timeScale = 1f;
            PlayerPrefs.SetInt("Tutorial02", 1);
            PlayerPrefs.Save();
            UnityEngine.Object.Destroy(base.gameObject);
        }
        if (this.showing)
        {
            // The real clock is used because Time.deltaTime stays at 0 while the game is paused.
            float elapsed = Time.realtimeSinceStartup - this.time;
            if (elapsed > 2f)
            {
                this.DelayActive();
            }
        }
        return;
    }
}

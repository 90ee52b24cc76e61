using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class MapPositionControl : MonoBehaviour
{
    public void Start()
    {
        // Thresholds are checked from highest down, so the first match wins. For example, mission
        // 50 fails "> 53" but passes "> 48" and gets x = -61.7.
        int num = PlayerInformation.theLastMissionNum;
        if (num > 68)
        {
            float x = -90f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 63)
        {
            float x = -88f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 58)
        {
            float x = -84f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 53)
        {
            float x = -76f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 48)
        {
            float x = -61.7f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 44)
        {
            float x = -58.5f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 38)
        {
            float x = -48.5f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 33)
        {
            float x = -41f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 28)
        {
            float x = -33f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 23)
        {
            float x = -29.2f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 19)
        {
            float x = -21.6f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 13)
        {
            float x = -18.3f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 8)
        {
            float x = -6f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        else if (num > 3)
        {
            float x = -1.8f;
            Vector3 position = this.transform.localPosition;
            position.x = x;
            this.transform.localPosition = position;
        }
        // Missions 3 and below match no branch, so the map keeps its scene position.
        return;
    }
}

/*
 * In Start, this object's local x is set from PlayerInformation.theLastMissionNum through a chain
 * of descending thresholds.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class MapPositionControl : MonoBehaviour
{
    public void Start()
    {
        // The ranges are tested from highest to lowest, so the first threshold the number exceeds
        // decides x; a value of 50, for example, fails the 68 to 53 tests, passes "> 48" and gets
        // -61.7.
        int num = PlayerInformation.theLastMissionNum;
        if (num > 68)
        {
            // localPosition returns a copy, so only x is changed and y and z keep their current
            // values.
            Vector3 position = this.transform.localPosition;
            position.x = -90f;
            this.transform.localPosition = position;
        }
        else if (num > 63)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -88f;
            this.transform.localPosition = position;
        }
        else if (num > 58)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -84f;
            this.transform.localPosition = position;
        }
        else if (num > 53)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -76f;
            this.transform.localPosition = position;
        }
        else if (num > 48)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -61.7f;
            this.transform.localPosition = position;
        }
        else if (num > 44)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -58.5f;
            this.transform.localPosition = position;
        }
        else if (num > 38)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -48.5f;
            this.transform.localPosition = position;
        }
        else if (num > 33)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -41f;
            this.transform.localPosition = position;
        }
        else if (num > 28)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -33f;
            this.transform.localPosition = position;
        }
        else if (num > 23)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -29.2f;
            this.transform.localPosition = position;
        }
        else if (num > 19)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -21.6f;
            this.transform.localPosition = position;
        }
        else if (num > 13)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -18.3f;
            this.transform.localPosition = position;
        }
        else if (num > 8)
        {
            Vector3 position = this.transform.localPosition;
            position.x = -6f;
            this.transform.localPosition = position;
        }
        else if (num > 3)
        {
            // Values of 3 or lower match no branch and leave the position unchanged.
            Vector3 position = this.transform.localPosition;
            position.x = -1.8f;
            this.transform.localPosition = position;
        }
        return;
    }
}

/*
 * Picks one of the content transforms from the band that PlayerInformation.theLastMissionNum falls
 * in. SetPosition then moves that transform's local x according to theLastSceneMissionNum. The two
 * lookups together place a single content row and column; contents needs at least 15 entries.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class MissionPositionControl : MonoBehaviour
{
    public Transform[] contents;

    public void Start()
    {
        int num = PlayerInformation.theLastMissionNum;
        // The bands do not all have the same width: most cover 5 missions, but some cover 4 or 6.
        // For example, 47 falls in 46–49 and selects contents[9].
        if (num >= 70 && num < 75)
        {
            this.SetPosition(this.contents[14]);
        }
        else if (num >= 65 && num < 70)
        {
            this.SetPosition(this.contents[13]);
        }
        else if (num >= 60 && num < 65)
        {
            this.SetPosition(this.contents[12]);
        }
        else if (num >= 55 && num < 60)
        {
            this.SetPosition(this.contents[11]);
        }
        else if (num >= 50 && num < 55)
        {
            this.SetPosition(this.contents[10]);
        }
        else if (num >= 46 && num < 50)
        {
            this.SetPosition(this.contents[9]);
        }
        else if (num >= 40 && num < 46)
        {
            this.SetPosition(this.contents[8]);
        }
        else if (num >= 35 && num < 40)
        {
            this.SetPosition(this.contents[7]);
        }
        else if (num >= 30 && num < 35)
        {
            this.SetPosition(this.contents[6]);
        }
        else if (num >= 25 && num < 30)
        {
            this.SetPosition(this.contents[5]);
        }
        else if (num >= 21 && num < 25)
        {
            this.SetPosition(this.contents[4]);
        }
        else if (num >= 15 && num < 21)
        {
            this.SetPosition(this.contents[3]);
        }
        else if (num >= 10 && num < 15)
        {
            this.SetPosition(this.contents[2]);
        }
        else if (num >= 6 && num < 10)
        {
            this.SetPosition(this.contents[1]);
        }
        else if (num < 6)
        {
            this.SetPosition(this.contents[0]);
        }
        return;
    }

    public void SetPosition(Transform contentTransform)
    {
        // The stored number is one below the slot, so theLastSceneMissionNum 2 gives 3 and x
        // becomes -21.2.
        int num = PlayerInformation.theLastSceneMissionNum + 1;
        if (num == 5)
        {
            // Only x is written back; y and z keep the transform's values.
            Vector3 position = contentTransform.localPosition;
            position.x = -41f;
            contentTransform.localPosition = position;
        }
        else if (num == 4)
        {
            Vector3 position = contentTransform.localPosition;
            position.x = -31.2f;
            contentTransform.localPosition = position;
        }
        else if (num == 3)
        {
            Vector3 position = contentTransform.localPosition;
            position.x = -21.2f;
            contentTransform.localPosition = position;
        }
        else if (num == 2)
        {
            Vector3 position = contentTransform.localPosition;
            position.x = -11f;
            contentTransform.localPosition = position;
        }
        else if (num == 1)
        {
            // Numbers outside 1–5 leave the transform where it is.
            Vector3 position = contentTransform.localPosition;
            position.x = -1.4f;
            contentTransform.localPosition = position;
        }
        return;
    }
}

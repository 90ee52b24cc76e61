/*
 * Counts gold cups in the saved mission grades, shows the count out of 75, and keeps a running
 * best in PlayerInformation. A higher count is reported to the social leaderboard, but the first
 * run only records the baseline.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class UpdateCup : MonoBehaviour
{
    public exSpriteFont cupCountFont;
    public string leaderboardId;

    public void Start()
    {
        // The total is fixed at 75 in the text.
        this.cupCountFont.text = this.GetCupCount() + "/75";
        // The first call only records the count, so cups earned before that call are never
        // reported.
        if (!PlayerInformation.setGoldCupCount)
        {
            PlayerInformation.setGoldCupCount = true;
            PlayerInformation.goldCupCount = this.GetCupCount();
        }
        else if (this.GetCupCount() > PlayerInformation.goldCupCount)
        {
            PlayerInformation.goldCupCount = this.GetCupCount();
            this.UpdateGameCenter();
        }
        return;
    }

    /// <summary>
    /// Every '3' character in each scene's missionFinishGrade counts as one cup; grades "332" and
    /// "3" give 3.
    /// </summary>
    public int GetCupCount()
    {
        int count = 0;
        foreach (SceneData data in PlayerInformation.sceneDatas)
        {
            if (!string.IsNullOrEmpty(data.missionFinishGrade))
            {
                foreach (char grade in data.missionFinishGrade)
                {
                    if (grade == '3')
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }

    public void UpdateGameCenter()
    {
        // The result of the report is ignored.
        Social.ReportScore(PlayerInformation.goldCupCount, this.leaderboardId, delegate(bool success) { });
    }
}

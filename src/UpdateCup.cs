using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UpdateCup : MonoBehaviour
{
    public exSpriteFont cupCountFont;
    public string leaderboardId;

    public void Start()
    {
        // Shown against a fixed total of 75 cups.
        this.cupCountFont.text = string.Concat(new object[] { this.GetCupCount(), "/75" });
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
    /// Counts every '3' character across all grade strings, for example "332" adds 2. Null or empty
    /// grades add nothing.
    /// </summary>
    public int GetCupCount()
    {
        int num = 0;
        SceneData[] datas = PlayerInformation.sceneDatas;
        SceneData[] dataArray2 = datas;
        int index = 0;
        int num3 = ((Array)dataArray2).Length;
        while (index < num3)
        {
            SceneData data = dataArray2[index];
            if (!string.IsNullOrEmpty(data.missionFinishGrade))
            {
                int length = (int)Extensions.get_length(data.missionFinishGrade);
                int index2 = 0;
                while (index2 < length)
                {
                    if (data.missionFinishGrade[index2].ToString().CompareTo("3") == 0)
                    {
                        num++;
                    }
                    index2++;
                }
            }
            index++;
        }
        return num;
    }

    public void UpdateGameCenter()
    {
        Social.ReportScore(PlayerInformation.goldCupCount, this.leaderboardId, delegate(bool success) { });
    }
}

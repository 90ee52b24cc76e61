using System;
using UnityEngine;

/// <summary>
/// The player's settings and saved game. Money, the plane in use and the owned planes are kept in
/// PlayerPrefs and read back from there; the rest lives for the run.
/// </summary>
[Serializable]
public class PlayerInformation : MonoBehaviour
{
    /// <summary>
    /// 0 means on and 1 means off.
    /// </summary>
    public static int bgm;
    public static int effectSound;
    public static int bloomEffect;
    public static int sceneIndex;
    public static int sceneType;
    public static int missionNum;
    public static string missionName = "";
    public static int theLastMissionNum;
    public static int theLastSceneMissionNum;
    public static SceneData[] sceneDatas = PlayerInformation.NewSceneDatas();
    public static bool setGoldCupCount;
    public static int goldCupCount;
    /// <summary>
    /// One digit per hangar plane: '0' is owned and any other digit is locked. The first plane is
    /// owned from the start.
    /// </summary>
    public static string warplanes = PlayerPrefs.GetString("warplanes", "011111");
    /// <summary>
    /// This run's reward, set by the mission's end.
    /// </summary>
    public static int tempMoney;

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt("money", 0);
    }

    public static void SetMoney(int money)
    {
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.Save();
    }

    public static int GetUsingWarplane()
    {
        return PlayerPrefs.GetInt("usingWarplane", 0);
    }

    public static void SetUsingWarplane(int index)
    {
        PlayerPrefs.SetInt("usingWarplane", index);
        PlayerPrefs.Save();
    }

    public static void SetWarplanes(int index)
    {
        char[] planes = PlayerInformation.warplanes.ToCharArray();
        planes[index] = '0';
        PlayerInformation.warplanes = new string(planes);
        PlayerPrefs.SetString("warplanes", PlayerInformation.warplanes);
        PlayerPrefs.Save();
    }

    public static int GetTempMoney()
    {
        return PlayerInformation.tempMoney;
    }

    private static SceneData[] NewSceneDatas()
    {
        SceneData[] datas = new SceneData[15];
        for (int i = 0; i < datas.Length; i++)
        {
            datas[i] = new SceneData();
        }
        return datas;
    }
}

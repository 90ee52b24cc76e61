/*
 * Keeps a static table of 75 empty SceneMissionInfo records, each a separate instance, built once
 * when the class is first used and shared through the static field.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionInfo : MonoBehaviour
{
    public static SceneMissionInfo[] sceneMissionInfos = MissionInfo.NewSceneMissionInfos();

    /// <summary>
    /// One entry per mission: 15 scenes of 5 missions.
    /// </summary>
    private static SceneMissionInfo[] NewSceneMissionInfos()
    {
        SceneMissionInfo[] infos = new SceneMissionInfo[75];
        for (int i = 0; i < infos.Length; i++)
        {
            infos[i] = new SceneMissionInfo();
        }
        return infos;
    }
}

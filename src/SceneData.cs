using System;

[Serializable]
public class SceneData
{
    /// <summary>
    /// One grade digit per mission of the scene; '3' is gold.
    /// </summary>
    public string missionFinishGrade = "";
}

using System;

/// <summary>
/// One hangar plane as the scene describes it. Points are 0 to 5 in halves.
/// </summary>
[Serializable]
public class WarplanesInfo
{
    public string warplaneName;
    public string maxSpeed;
    public float speedPoint;
    public float accelerationPoint;
    public float volumePoint;
    public int missileCount;
}

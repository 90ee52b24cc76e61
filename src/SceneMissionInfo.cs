/*
 * An empty serializable record that carries no data of its own.
 */
using System;

[Serializable]
public class SceneMissionInfo
{
}

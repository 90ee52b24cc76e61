/*
 * In Awake, one copy of each non-null prefab is created at this object's position and rotation and
 * deactivated at once; the copies are not stored.
 */
using System;
using UnityEngine;

[Serializable]
public class PrefabInstantiate : MonoBehaviour
{
    public GameObject[] prefabs;

    public void Awake()
    {
        foreach (GameObject original in this.prefabs)
        {
            // Unity's bool conversion skips empty or destroyed array slots.
            if (original)
            {
                GameObject copy = (GameObject) UnityEngine.Object.Instantiate(original, base.transform.position, base.transform.rotation);
                copy.SetActive(false);
            }
        }
        return;
    }
}

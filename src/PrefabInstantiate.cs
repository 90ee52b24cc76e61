using System;
using UnityEngine;

[Serializable]
public class PrefabInstantiate : MonoBehaviour
{
    public GameObject[] prefabs;

    /// <summary>
    /// Null slots in prefabs are skipped. Each copy is created at this object's position and
    /// rotation and starts inactive.
    /// </summary>
    public void Awake()
    {
        Transform local1 = base.transform;
        GameObject[] objArray1 = this.prefabs;
        int index = 0;
        int num2 = ((Array) objArray1).Length;
        while (index < num2)
        {
            GameObject original = objArray1[index];
            if (original)
            {
                GameObject gameObject = (GameObject) UnityEngine.Object.Instantiate(original, local1.position, local1.rotation);
                gameObject.SetActive(false);
            }
            index++;
        }
        return;
    }
}

/*
 * When another collider tagged "Warplane" enters this object's trigger, a copy of airMine_Prefab
 * is spawned at this object's position and rotation, once per entry.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class AirMine : MonoBehaviour
{
    public GameObject airMine_Prefab;

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Warplane"))
        {
            this.OpenFire();
        }
        return;
    }

    public void OpenFire()
    {
        Instantiate(this.airMine_Prefab, this.transform.position, this.transform.rotation);
        return;
    }
}

/*
 * Any collider entering the trigger calls StartGate on every gate in the array.
 */
using System;
using UnityEngine;

[Serializable]
public class BigGateCheckPlayerTrigger : MonoBehaviour
{
    public Gate[] gates;

    public void OnTriggerEnter()
    {
        foreach (Gate gate in this.gates)
        {
            gate.StartGate();
        }
    }
}

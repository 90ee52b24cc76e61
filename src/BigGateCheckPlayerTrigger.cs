using System;
using UnityEngine;

[Serializable]
public class BigGateCheckPlayerTrigger : MonoBehaviour
{
    public Gate[] gates;

    public void OnTriggerEnter()
    {
        Gate[] gateArray1 = this.gates;
        int index = 0;
        int num2 = gateArray1.Length;
        while (true)
        {
            if (index >= num2)
            {
                return;
            }
            Gate gate = gateArray1[index];
            gate.StartGate();
            index++;
        }
    }
}

/*
 * In Start, the Android and iOS button sets are made to show the stored bgm, effectSound and
 * bloomEffect settings. After that, only the settings panel for the running platform is activated.
 */
using System;
using ex2D;
using ex2D.Detail;
using UnityEngine;

[Serializable]
public class OptionsMenu : MonoBehaviour
{
    public GameObject setting_Android;
    public GameObject setting_Apple;
    public ButtonUIState bgmButton_Android;
    public ButtonUIState effectSound_Android;
    public ButtonUIState bloomEffect_Android;
    public ButtonUIState bgmButton_IOS;
    public ButtonUIState effectSound_IOS;
    public ButtonUIState bloomEffect_IOS;

    public void Start()
    {
        // A setting value of 1 calls ClickFalse on both platform variants, so the two panels stay
        // in step whichever one is shown.
        if (PlayerInformation.bgm == 1)
        {
            this.bgmButton_Android.ClickFalse();
            this.bgmButton_IOS.ClickFalse();
        }
        if (PlayerInformation.effectSound == 1)
        {
            this.effectSound_Android.ClickFalse();
            this.effectSound_IOS.ClickFalse();
        }
        if (PlayerInformation.bloomEffect == 1)
        {
            this.bloomEffect_Android.ClickFalse();
            this.bloomEffect_IOS.ClickFalse();
        }
        // Every platform other than iPhone, including the editor, gets the Android panel.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.setting_Apple.SetActive(true);
        }
        else
        {
            this.setting_Android.SetActive(true);
        }
        return;
    }
}

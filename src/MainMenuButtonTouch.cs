using System;
using UnityEngine;

[Serializable]
public class MainMenuButtonTouch : MonoBehaviour
{
    public HangarMenu hangarMenu;
    public exSpriteFont moneyFont;

    public void UpdateMoneyInfoUI()
    {
        this.moneyFont.text = "$" + FigureToString.FigureInsertComma(PlayerInformation.GetMoney());
        return;
    }

    /// <summary>
    /// The buy button: the money line is redrawn after a purchase.
    /// </summary>
    public void BuyButton()
    {
        this.hangarMenu.BuyWarplane(new CallableFunction(this.UpdateMoneyInfoUI));
        return;
    }
}

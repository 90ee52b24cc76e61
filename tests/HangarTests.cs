/*
 * Drives the hangar screen through Screens and checks what it shows and saves: where the plane
 * strip eases to, each plane's stats and lock, buying, refused buys and the free-money video. Each
 * test builds the screen, sends it messages, advances time with Wait and then reads objects by
 * name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HangarTests : ScreenTest
{
    /// <summary>
    /// xUnit makes a new instance per test, so this resets the static player state; a '0' in
    /// warplanes marks an owned plane, as buying plane 1 below turns its '1' into '0'.
    /// </summary>
    public HangarTests()
    {
        PlayerInformation.warplanes = "011111";
        PlayerInformation.SetUsingWarplane(0);
        PlayerInformation.SetMoney(0);
    }

    [Fact]
    public void BrowsingEasesToThePlaneAndShowsItsPointsAndLock()
    {
        Screens.Hangar();
        Assert.False(Find("previous arrow").active);
        Screens.Send("Next");
        Screens.Send("Next");
        Screens.Wait(2f);
        // Two Next steps reach plane 2, and the strip moves 500 units left per plane: 2 × -500 =
        // -1000, as 5 × -500 = -2500 for plane 5 below. Precision 0 compares after rounding to
        // whole units.
        Assert.Equal(-1000f, X("planes"), 0);
        Assert.True(Find("previous arrow").active);
        Assert.Equal("MIG29", Get<exSpriteFont>("plane name").text);
        Assert.Equal("1400 km/h", Get<exSpriteFont>("max speed").text);
        Assert.Equal(new[] { 8, 8, 8, 9 }, new[] { 1, 2, 3, 4 }.Select(i => Get<exSprite>("speed pip " + i).frame));
        Assert.True(Get<exSprite>("speed pip 4").enabled);
        Assert.False(Get<exSprite>("speed pip 5").enabled);
        Assert.True(Find("missile 3").active);
        Assert.False(Find("missile 4").active);
        Assert.True(Find("lock panel").active);
        Assert.Equal("$600,000", Get<exSpriteFont>("lock price").text);
        Assert.Equal("F-18", Get<exSpriteFont>("lock condition").text);
        for (int i = 0; i < 4; i++)
        {
            Screens.Send("Next");
        }
        // Plane 2 plus four steps would be 6, but the index stops at 5, the last plane, and the
        // next arrow hides.
        Assert.Equal(5, Get<HangarMenu>("hangar").warplaneIndex);
        Assert.False(Find("next arrow").active);
    }

    [Fact]
    public void TheHangarOpensOnTheSavedPlane()
    {
        PlayerInformation.SetUsingWarplane(5);
        Screens.Hangar();
        Assert.Equal(-2500f, X("planes"));
        Assert.False(Find("next arrow").active);
        Assert.True(Find("previous arrow").active);
        Assert.Equal("F-35", Get<exSpriteFont>("plane name").text);
    }

    [Fact]
    public void BuyingTakesThePriceAndOwnsThePlane()
    {
        PlayerInformation.SetMoney(75000);
        Screens.Hangar();
        Screens.Send("Next");
        // Plane 1 costs 60,000: 75,000 - 60,000 leaves 15,000, in memory and in the saved "money"
        // preference, with no warning clip.
        Screens.Send("BuyButton");
        Assert.Equal(15000, PlayerInformation.GetMoney());
        Assert.Equal(15000, PlayerPrefs.GetInt("money", 0));
        Assert.Equal("001111", PlayerInformation.warplanes);
        Assert.False(Find("lock panel").active);
        Assert.Equal("$15,000", Get<exSpriteFont>("money").text);
        Assert.Equal(0, this.Heard("clip warning"));
    }

    [Fact]
    public void RefusedPurchasesWarnAndChargeNothing()
    {
        // One under the price, so the buy is refused: a warning clip, the money warning at full
        // alpha by 0.6 s, and money and warplanes unchanged.
        PlayerInformation.SetMoney(59999);
        Screens.Hangar();
        Screens.Send("Next");
        Screens.Send("BuyButton");
        Screens.Wait(0.6f);
        Assert.Equal(1, this.Heard("clip warning"));
        Assert.Equal(1f, Get<exSprite>("money warning").color.a);
        Assert.False(Find("plane warning").active);
        Assert.Equal(59999, PlayerInformation.GetMoney());
        Assert.Equal("011111", PlayerInformation.warplanes);

        // Plane 2 costs exactly 600,000, but its lock condition names plane 1, which is still
        // locked, so the plane warning shows instead.
        PlayerInformation.SetMoney(600000);
        Screens.Hangar();
        Screens.Send("Next");
        Screens.Send("Next");
        Screens.Send("BuyButton");
        Assert.True(Find("plane warning").active);
        Assert.False(Find("money warning").active);
        Assert.Equal(600000, PlayerInformation.GetMoney());

        PlayerInformation.SetMoney(0);
        Screens.Send("BuyButton");
        Assert.True(Find("money warning").active);
        Assert.Equal(3, this.Heard("clip warning"));
    }

    [Fact]
    public void InStateOneAnOwnedPlaneIsSelectedAndPlayable()
    {
        PlayerInformation.SetMoney(60000);
        Screens.Hangar();
        // State is set directly on the component; in state 1, buying plane 1 at exactly its price
        // also makes it the plane in use.
        Get<HangarMenu>("hangar").state = 1;
        Screens.Send("Next");
        Assert.False(Find("play").active);
        Assert.Equal(0, PlayerInformation.GetUsingWarplane());
        Screens.Send("BuyButton");
        Assert.True(Find("play").active);
        Assert.Equal(1, PlayerInformation.GetUsingWarplane());
    }

    [Fact]
    public void AWatchedVideoAddsMoneyWhileAnAdIsReady()
    {
        PlayerInformation.SetMoney(5000);
        Screens.Hangar();
        Assert.False(Find("free money").active);
        // The button appears only after a second of updates while a video is ready; a watched
        // video adds 10,000.
        Screens.Wait(1f);
        Assert.True(Find("free money").active);
        Screens.Send("FreeMoney");
        Assert.Equal(15000, PlayerInformation.GetMoney());
        Assert.Equal("$15,000", Get<exSpriteFont>("money").text);
        Screens.Set("videoReady", "false");
        Screens.Wait(1f);
        Assert.False(Find("free money").active);
    }
}

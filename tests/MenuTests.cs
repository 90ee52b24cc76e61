/*
 * Covers the options, map and end-of-mission screens, each built through Screens from static
 * PlayerInformation values that are set first. The options and map tests rebuild the screen after
 * changing a value and check the new layout. The end-of-mission tests step time with Wait to check
 * what each stage of the result sequence shows.
 */
using UnityEngine;
using Xunit;

public class MenuTests : ScreenTest
{
    [Fact]
    public void SettingsSavedOffShowTheirButtonsOffOnBothPanels()
    {
        // A stored 1 turns a setting off here: music and bloom, stored as 1, show frame 2, and
        // effects, stored as 0, shows frame 1 with its button state true.
        PlayerInformation.bgm = 1;
        PlayerInformation.effectSound = 0;
        PlayerInformation.bloomEffect = 1;
        Screens.Options();
        foreach (string panel in new[] { "Android", "Apple" })
        {
            Assert.Equal(2, Get<exSprite>("music button " + panel).frame);
            Assert.False(Get<ButtonUIState>("music button " + panel).state);
            Assert.Equal(2, Get<exSprite>("bloom button " + panel).frame);
            Assert.Equal(1, Get<exSprite>("effects button " + panel).frame);
            Assert.True(Get<ButtonUIState>("effects button " + panel).state);
        }
        Assert.True(Find("Android panel").active);
        Assert.False(Find("Apple panel").active);
        // The platform is global, so it goes back to 0 right after the build; otherwise later
        // tests would get the Apple panel.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Screens.Options();
        Application.platform = 0;
        Assert.True(Find("Apple panel").active);
        Assert.False(Find("Android panel").active);
    }

    [Fact]
    public void TheMapAndMissionListScrollToTheLastMission()
    {
        // Only the list of the scene holding the last mission scrolls: with mission 50 scene 10's
        // list moves and scene 9's stays at 0. With mission 75 and last scene mission 5, scene
        // 14's list stays at 0.
        PlayerInformation.theLastMissionNum = 50;
        PlayerInformation.theLastSceneMissionNum = 2;
        Screens.Map();
        Assert.Equal(-61.7f, X("map"));
        Assert.Equal(-21.2f, X("missions of scene 10"));
        Assert.Equal(0f, X("missions of scene 9"));
        PlayerInformation.theLastMissionNum = 3;
        Screens.Map();
        Assert.Equal(0f, X("map"));
        Assert.Equal(-21.2f, X("missions of scene 0"));
        PlayerInformation.theLastMissionNum = 75;
        PlayerInformation.theLastSceneMissionNum = 5;
        Screens.Map();
        Assert.Equal(-90f, X("map"));
        Assert.Equal(0f, X("missions of scene 14"));
    }

    [Fact]
    public void GoldCupsAreCountedAndANewBestIsReported()
    {
        // Resetting both statics makes the first count a starting point: 3 cups are shown with no
        // report. Only the rise to 4 is reported, and only once, even though Map is built twice.
        PlayerInformation.setGoldCupCount = false;
        PlayerInformation.goldCupCount = 0;
        Screens.Set("sceneDatas", "332,3");
        Screens.Map();
        Assert.Equal("3/75", Get<exSpriteFont>("gold cups").text);
        Assert.Equal(0, this.Heard("reported"));
        Screens.Set("sceneDatas", "332,3,,3");
        Screens.Map();
        Screens.Map();
        Assert.Equal("4/75", Get<exSpriteFont>("gold cups").text);
        Assert.Equal(1, this.Heard("score 4 reported to gold_cups"));
    }

    [Fact]
    public void TheEndOfMissionScreenShowsCupRewardAndMoneyInTurn()
    {
        // Stage times follow from the waits. At 1 s the result texts and wall are up, and the
        // music is ducked under 0.2. By 2.1 s the cup and reward are shown. The buttons appear
        // between 4.9 and 5.1 s. By 8.1 s the scene panel and money are shown and the music is
        // back at 0.2.
        PlayerInformation.bgm = 0;
        PlayerInformation.sceneType = 0;
        PlayerInformation.missionNum = 74;
        PlayerInformation.missionName = "DESERT STORM";
        PlayerInformation.tempMoney = 1200000;
        PlayerInformation.SetMoney(2500000);
        Screens.Gameover("ESCORT", "01:23", 3, 2);
        Screens.Wait(1f);
        Assert.Equal("ESCORT", Get<exSpriteFont>("mission type").text);
        Assert.Equal("01:23", Get<exSpriteFont>("mission result").text);
        Assert.True(Get<exSprite>("result wall").color.a > 0.5f);
        Assert.True(Get<AudioSource>("music").volume < 0.2f);
        Screens.Wait(1.1f);
        Assert.True(Find("gold cup").active);
        Assert.Equal("ACHIEVED GOLD", Get<exSpriteFont>("cup caption").text);
        Assert.Equal("+ $1,200,000", Get<exSpriteFont>("reward").text);
        Screens.Wait(2.8f);
        Assert.False(Find("buttons").active);
        Screens.Wait(0.2f);
        Assert.True(Find("buttons").active);
        Screens.Wait(3f);
        Assert.Equal("DESERT STORM", Get<exSpriteFont>("scene name").text);
        Assert.Equal("COMPLETED", Get<exSpriteFont>("scene complete").text);
        Assert.Equal("$2,500,000", Get<exSpriteFont>("money").text);
        Assert.True(Get<exSpriteFont>("back text").topColor.a >= 0.99f);
        Assert.True(Find("cup panels").GetComponent("Transform").transform.localPosition.x > -0.01f);
        Assert.Equal(0.2f, Get<AudioSource>("music").volume);
        Assert.Equal(4, this.Heard("clip font fly-in"));
    }

    [Fact]
    public void AFailedMissionSaysSoAndSceneTypeFourKeepsTheResultWall()
    {
        // Scene type 4 leaves the result wall at alpha 0, where scene type 0 above brought it
        // above 0.5.
        PlayerInformation.sceneType = 4;
        PlayerInformation.missionNum = 0;
        PlayerInformation.tempMoney = 0;
        Screens.Gameover("ESCORT", "FAILED", 0, 0);
        Screens.Wait(4f);
        Assert.True(Find("no cup").active);
        Assert.False(Find("gold cup").active);
        Assert.Equal("FAILED", Get<exSpriteFont>("cup caption").text);
        Assert.Equal("FAILED", Get<exSpriteFont>("scene complete").text);
        Assert.Equal("+ $0", Get<exSpriteFont>("reward").text);
        Assert.Equal(0f, Get<exSprite>("result wall").color.a);
    }
}

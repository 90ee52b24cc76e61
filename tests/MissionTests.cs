/*
 * Builds the mission scene through Screens and checks its timed effects: the black wall fade,
 * music changes and volume fades, the radar lock clip, mines, gates, hit smoke, the object pool
 * and the first tutorial. Timings are checked by stopping Wait on either side of the expected
 * moment. Sounds and callbacks are checked by counting lines in the captured console log.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MissionTests : ScreenTest
{
    /// <summary>
    /// Music and effects on, and mission 9, which has no tutorial, so each test changes only what
    /// it checks.
    /// </summary>
    public MissionTests()
    {
        PlayerInformation.bgm = 0;
        PlayerInformation.effectSound = 0;
        PlayerInformation.sceneIndex = 0;
        PlayerInformation.missionNum = 9;
    }

    [Fact]
    public void TheWallFadesToBlackRunsItsCallbackOnceAndHides()
    {
        Screens.Mission();
        Screens.Send("ActiveBlackWall");
        // Full black comes by 0.6 s, and the callback runs between 0.6 and 1.1 s. By 2.1 s the
        // wall is hidden at alpha 0, and the callback is still counted once.
        Screens.Wait(0.6f);
        Assert.Equal(1f, Get<exSprite>("black wall").color.a);
        Assert.Equal(0, this.Heard("callback of ActiveBlackWall"));
        Screens.Wait(0.5f);
        Assert.Equal(1, this.Heard("callback of ActiveBlackWall"));
        Screens.Wait(1f);
        Assert.False(Find("black wall").active);
        Assert.Equal(0f, Get<exSprite>("black wall").color.a);
        Assert.Equal(1, this.Heard("callback of ActiveBlackWall"));
    }

    [Fact]
    public void AStoppedWallHolds()
    {
        Screens.Mission();
        Screens.Send("ActiveBlackWall");
        Screens.Wait(0.2f);
        float alpha = Get<exSprite>("black wall").color.a;
        // Alpha is read at 0.2 s, partway through the fade, so any movement during the next second
        // would change it.
        Screens.Send("StopBlackWall");
        Screens.Wait(1f);
        Assert.Equal(alpha, Get<exSprite>("black wall").color.a);
    }

    [Fact]
    public void MusicPicksANormalClipAgainAfterItsLengthAndFades()
    {
        Screens.Mission();
        BGM bgm = Get<BGM>("music");
        Assert.Contains(bgm.audio.clip, bgm.normalBGMs);
        // bgmLength is the clip length cut to whole seconds. One "on music" line is logged by
        // bgmLength + 1.9 s, and a second one within the next 0.2 s.
        Assert.Equal((int) bgm.audio.clip.length, bgm.bgmLength);
        Screens.Wait(bgm.bgmLength + 1.9f);
        Assert.Equal(1, this.Heard("on music"));
        Screens.Wait(0.2f);
        Assert.Equal(2, this.Heard("on music"));
        Screens.Send("VolumeTurnDown");
        Screens.Wait(0.5f);
        Assert.Equal(0f, bgm.audio.volume);
        Screens.Send("VolumeTurnUp");
        Screens.Wait(0.5f);
        Assert.Equal(0.2f, bgm.audio.volume);
    }

    [Fact]
    public void MusicIsTheBossListInSceneFourAndSilentWhenOff()
    {
        PlayerInformation.sceneIndex = 4;
        Screens.Mission();
        Assert.Equal("boss theme", Get<AudioSource>("music").clip.name);
        // The log holds one "on music" line across both builds, and with music off the source has
        // no clip.
        PlayerInformation.bgm = 1;
        Screens.Mission();
        Assert.Equal(1, this.Heard("on music"));
        Assert.Null(Get<AudioSource>("music").clip);
    }

    [Fact]
    public void EffectsOffDisablesTheAudioSource()
    {
        Screens.Mission();
        Assert.True(Get<AudioSource>("effects").enabled);
        PlayerInformation.effectSound = 1;
        Screens.Mission();
        Assert.False(Get<AudioSource>("effects").enabled);
    }

    [Fact]
    public void TheRadarLockClipPlaysTwiceATenthApart()
    {
        Screens.Mission();
        Screens.Wait(0.2f);
        // Lines look like "<seconds> s  clip radar lock"; the seconds are parsed with the
        // invariant culture, and the two plays must be 0.1 s apart, within 0.02.
        float[] times = Regex.Matches(this.Log, @"([0-9.]+) s  clip radar lock")
            .Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
        Assert.Equal(2, times.Length);
        Assert.Equal(0.1f, times[1] - times[0], 0.02f);
    }

    [Fact]
    public void OnlyAWarplaneSetsOffAMine()
    {
        Screens.Mission();
        Screens.Trigger("Enemy");
        Assert.Null(Find("mine prefab(Clone)"));
        Screens.Trigger("Warplane");
        Assert.Equal(300f, X("mine prefab(Clone)"));
        Assert.True(Find("mine prefab(Clone)").active);
    }

    [Fact]
    public void HitSmokeFadesToATenthAndHoldsWithoutStacking()
    {
        Screens.Mission();
        BeHitSmokeEffect smoke = Get<BeHitSmokeEffect>("hit smoke");
        smoke.StartSmoke();
        Screens.Wait(1f);
        float afterOneSecond = smoke.particleSystem.startColor.a;
        // A restart after 1 s must leave alpha within 0.005 of its value at that moment; 12 s in,
        // it rests at 0.1.
        smoke.StartSmoke();
        Screens.Wait(1f);
        Assert.Equal(afterOneSecond, smoke.particleSystem.startColor.a, 0.005f);
        Screens.Wait(10f);
        Assert.Equal(0.1f, smoke.particleSystem.startColor.a);
    }

    [Fact]
    public void ModeOneSmokeStopsAtAHundredthAndGoesThreeSecondsLater()
    {
        Screens.Mission();
        ParticleSystem particles = Get<ParticleSystem>("hit smoke mode 1");
        // By 12.2 s the alpha is at most 0.01 and the system is stopped; the object is removed
        // between 14.7 and 15.2 s.
        Screens.Wait(12.2f);
        Assert.True(particles.startColor.a <= 0.01f);
        Assert.Contains("stopped", particles.ToString());
        Screens.Wait(2.5f);
        Assert.NotNull(Find("hit smoke mode 1"));
        Screens.Wait(0.5f);
        Assert.Null(Find("hit smoke mode 1"));
    }

    [Fact]
    public void EnteringTheBigGateStartsEveryGate()
    {
        Screens.Mission();
        Screens.Trigger("Warplane");
        Assert.Equal(1, this.Heard("animation on gate left"));
        Assert.Equal(1, this.Heard("animation on gate right"));
    }

    [Fact]
    public void ThePoolMakesInactiveCopiesSkippingNullSlots()
    {
        Screens.Mission();
        GameObject[] copies = Screens.objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
        Assert.Equal(new[] { "enemy prefab(Clone)", "missile prefab(Clone)" }, copies.Select(o => o.name));
        Assert.All(copies, o => Assert.False(o.active));
        Assert.Equal(700f, X("missile prefab(Clone)"));
    }

    [Fact]
    public void TheFirstTutorialPausesUntilATouchAfterTwoRealSeconds()
    {
        PlayerInformation.missionNum = 0;
        // A stored 0 lets tutorial 1 run; tutorial 2 is removed at once.
        PlayerPrefs.SetInt("Tutorial01", 0);
        Screens.Mission();
        Assert.Null(Find("tutorial 2"));
        Screens.Wait(1.9f);
        Assert.False(Find("tutorial 1 panel").active);
        Screens.Wait(0.2f);
        Assert.True(Find("tutorial 1 panel").active);
        // The panel appears between 1.9 and 2.1 s and sets time scale to 0, yet Wait still
        // advances. A touch 1.5 s later is ignored. One 2.1 s after the pause closes both objects,
        // restores time scale 1 and saves Tutorial01 as 1, so the next build skips the tutorial.
        Assert.Equal(0f, Time.timeScale);
        Screens.Wait(1.5f);
        Screens.Touch();
        Assert.NotNull(Find("tutorial 1"));
        Screens.Wait(0.6f);
        Screens.Touch();
        Assert.Null(Find("tutorial 1"));
        Assert.Null(Find("tutorial 1 panel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial01", 0));
        Screens.Mission();
        Assert.Null(Find("tutorial 1"));
    }

    [Fact]
    public void AMissionWithoutATutorialRemovesBoth()
    {
        Screens.Mission();
        Assert.Null(Find("tutorial 1"));
        Assert.Null(Find("tutorial 2"));
    }
}

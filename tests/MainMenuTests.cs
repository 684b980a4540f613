/*
 * Drives the Main menu scene through typed commands and checks where each control leads, how long
 * each scene load takes, and what survives a load. Each test starts from the base class's reset of
 * saved values. Values saved earlier in a test stay in place for any later Start in the same test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void PlayShowsAnAdAndTheLoadingBarThenOpensMission1After18Seconds()
    {
        Start("Main", "button PlayGame_Button");
        Assert.True(Printed("Ad: interstitial shown"));
        Assert.False(Active("AllMainButtons"));
        Assert.True(Active("LoadingBar"));
        // The load falls between 17.9 and 18.1 s after the press. One wait short of it the scene
        // still reads Main, and 0.2 s more reads Mission1.
        Play("wait 17.9");
        Assert.Equal("Main", Scene);
        Play("wait 0.2");
        Assert.Equal("Mission1", Scene);
    }

    /// <summary>
    /// A saved done value n opens Mission n+1, so 1 gives Mission2 and 12 gives Mission13.
    /// </summary>
    [Theory]
    [InlineData("SavedLevel_L1_Done", 1, "Mission2")]
    [InlineData("SavedLevel_L12_Done", 12, "Mission13")]
    public void PlayOpensTheMissionAfterTheLastOneSavedAsDone(string key, int value, string mission)
    {
        PlayerPrefs.SetInt(key, value);
        Start("Main", "button PlayGame_Button", "wait 18");
        Assert.Equal(mission, Scene);
    }

    [Fact]
    public void MissionsShowsTheLoadingBarAndOpensMissionsAfter07Seconds()
    {
        Start("Main", "button GoToMissions_Button");
        Assert.True(Active("LoadingBar"));
        // Missions loads between 0.6 and 0.8 s after the press, far sooner than Play's 18 s.
        Play("wait 0.6");
        Assert.Equal("Main", Scene);
        Play("wait 0.2");
        Assert.Equal("missions", Scene);
    }

    [Fact]
    public void ExitOpensTheExitWindowWhereNoGoesBackAndYesQuits()
    {
        Start("Main", "button ExitGame_Button");
        Assert.False(Active("ExitWindow"));
        Play("wait 0.2");
        Assert.True(Active("ExitWindow"));
        Assert.False(Active("AllMainButtons"));
        // No leaves the window up at first. It hides the window and brings the main buttons back
        // within 0.25 s, while Yes quits at once.
        Play("click No");
        Assert.True(Active("ExitWindow"));
        Play("wait 0.25");
        Assert.False(Active("ExitWindow"));
        Assert.True(Active("AllMainButtons"));
        Play("click Yes");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void TouchMenuOpensMission1MissionsOrQuits()
    {
        Start("Main", "touch PlayTexture");
        Assert.True(Active("LoadingBar"));
        // A touched texture loads its scene between 0.3 and 0.4 s after the touch. Each later
        // Start begins the scene again, so the three touches are tested apart.
        Play("wait 0.3");
        Assert.Equal("Main", Scene);
        Play("wait 0.1");
        Assert.Equal("Mission1", Scene);
        Start("Main", "touch MissionTexture", "wait 0.4");
        Assert.Equal("missions", Scene);
        Start("Main", "touch ExitTexture", "wait 0.4");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void TouchMenuIgnoresATouchOutsideItsTexture()
    {
        Start("Main");
        // This shrinks the touch menu's hit area to a 5 by 5 pixel square at the lower left. None
        // of the three touches is expected to land in it, so nothing changes even after a second.
        Obj("TouchMenu").GetComponent<GUITexture>().screenRect = new Rect(0, 0, 5, 5);
        Play("touch PlayTexture", "touch MissionTexture", "touch ExitTexture", "wait 1");
        Assert.Equal("Main", Scene);
        Assert.False(Active("LoadingBar"));
        Assert.False(Host.HasQuit);
    }

    [Fact]
    public void MusicKeepsPlayingThroughSceneLoads()
    {
        Start("Main");
        var music = Obj("Music");
        Play("button GoToMissions_Button", "wait 1");
        Assert.Equal("missions", Scene);
        // The music object must be the same instance carried over from Main, not an equal copy.
        Assert.Same(music, Obj("Music"));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MuteStopsTheMusicAndCancelPlaysItAgain()
    {
        Start("Main", "touch MuteMusicTex");
        Assert.False(Obj("Music").GetComponent<AudioSource>().isPlaying);
        Play("touch CancelMute");
        Assert.True(Obj("Music").GetComponent<AudioSource>().isPlaying);
        // A trip to missions and back must leave one music object, and muting must still reach it.
        Play("button GoToMissions_Button", "wait 1", "click Back", "wait 1");
        Assert.Equal(1, Count("Music"));
        Play("touch MuteMusicTex");
        Assert.False(Obj("Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void RateTurnsItsTextBlueThenOpensTheStorePage()
    {
        Start("Main", "click RateButton");
        Assert.Equal(Color.blue, Obj("RateGameText").GetComponent<GUIText>().color);
        Assert.DoesNotContain(Host.Printed, line => line.StartsWith("Open URL"));
        // The text turns blue at once, but the store page opens only after a wait.
        Play("wait 0.1");
        Assert.True(Printed("Open URL: www.google.com"));
    }

    [Fact]
    public void HowToPlayTurnsItsTextBlueAndItsHandlerDoesNothing()
    {
        Start("Main", "click HowToPlay", "wait 0.3");
        Assert.Equal(Color.blue, Obj("HowtoPlayText").GetComponent<GUIText>().color);
        Assert.Equal("Main", Scene);
        AssertNoErrors();
    }

    [Fact]
    public void MissionsLinkOpensMissionsAndMainSetsTimeScaleOne()
    {
        Start("Main", "click MissionsLink");
        Assert.Equal("missions", Scene);
        // Time is stopped by hand so that the check below shows the Main scene setting the scale
        // back to 1 on load.
        Time.timeScale = 0;
        Application.LoadLevel("Main");
        Play("wait 0.1");
        Assert.Equal("Main", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ResetProgressDeletesEverySavedValueAndLocksTheMissions()
    {
        PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
        PlayerPrefs.SetInt("BestScoreL1", 300);
        Start("Main", "click ResetProgress");
        Assert.Empty(Host.Prefs);
        // The value is saved again so that the missions scene's own delete button is tested apart
        // from the menu's.
        PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
        Start("missions");
        Assert.False(Obj("Lock2").GetComponent<Image>().enabled);
        Play("button DeletePlayerPrefs");
        Assert.Empty(Host.Prefs);
        // With no save left, mission 2 is refused and its lock image shows again.
        Start("missions", "button MoveToScne_2");
        Assert.True(Obj("Lock2").GetComponent<Image>().enabled);
        Assert.Equal("missions", Scene);
    }
}

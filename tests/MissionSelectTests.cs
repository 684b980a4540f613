/*
 * Checks the missions scene. Locks follow the saved done values, open missions load, locked ones
 * refuse, the pack buttons page through four packs, and the back and levels buttons leave the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionSelectTests : GameTest
{
    static bool Locked(int mission) => Obj("Lock" + mission).GetComponent<Image>().enabled;

    [Fact]
    public void MissionSelectHidesTheLocksOfOpenMissionsAndOpensThem()
    {
        PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
        Start("missions");
        Assert.False(Locked(2));
        Assert.True(Locked(3));
        Play("button MoveToScne_2");
        Assert.Equal("Mission2", Scene);
        Start("missions", "button MoveToScne_1");
        Assert.Equal("Mission1", Scene);
    }

    [Fact]
    public void ALockedMissionRefusesToOpen()
    {
        PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
        // With only mission 1 saved as done, mission 3 prints the refusal and the scene stays on
        // missions.
        Start("missions", "button MoveToScne_3", "wait 1");
        Assert.True(Printed("You Cant Open This Mission Now"));
        Assert.Equal("missions", Scene);
    }

    [Fact]
    public void PackButtonsPageThroughTheFourPacks()
    {
        Start("missions", "click NextPackage");
        Assert.True(Active("FirstPackage"));
        // Each page turn takes effect within 0.3 s of the click, and each pack has its own next
        // and previous buttons.
        Play("wait 0.3");
        Assert.False(Active("FirstPackage"));
        Assert.True(Active("SecondPackage"));
        Play("click NextFromSecond", "wait 0.3", "click NextFromThird", "wait 0.3");
        Assert.False(Active("ThirdPackage"));
        Assert.True(Active("FourthPackage"));
        Play("click PreviousFromFourth", "wait 0.3");
        Assert.True(Active("ThirdPackage"));
        Play("click PreviousFromThird", "wait 0.3");
        Assert.True(Active("SecondPackage"));
        Play("click PreviousPackage", "wait 0.3");
        Assert.True(Active("FirstPackage"));
        Assert.False(Active("SecondPackage"));
    }

    [Fact]
    public void BackAndLevelsButtonsLeaveMissions()
    {
        Start("missions", "click Back");
        Assert.Equal("missions", Scene);
        Play("wait 0.1");
        Assert.Equal("Main", Scene);
        Start("missions");
        // OnMouseDown is sent straight to the object instead of through a click. One frame is then
        // run so that the load lands on index 4.
        Host.Send(Obj("MainLevels"), "OnMouseDown");
        Assert.True(Active("LoadingBar"));
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
        Start("missions", "click MaimLevels");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LevelButtonOpensItsMissionWhenThePreviousIsDone()
    {
        // The saved value 12 unlocks level 13 only.
        PlayerPrefs.SetInt("SavedLevel_L12_Done", 12);
        Start("missions", "wait 0.1");
        Assert.False(Active("Locked13"));
        Assert.True(Active("Locked14"));
        Play("click Level13");
        Assert.True(Active("LoadingBar"));
        // The load comes between 17.9 and 18.1 s after the click, with an ad on the way.
        Play("wait 17.9");
        Assert.Equal("missions", Scene);
        Play("wait 0.2");
        Assert.True(Printed("Ad: interstitial shown"));
        Assert.Equal("Mission13", Scene);
    }

    [Fact]
    public void ALockedLevelButtonDoesNothing()
    {
        // 19 s outlasts the 18 s a level load takes, so seeing no loading bar shows the click was
        // ignored.
        Start("missions", "click Level14", "wait 19");
        Assert.False(Active("LoadingBar"));
        Assert.Equal("missions", Scene);
    }
}

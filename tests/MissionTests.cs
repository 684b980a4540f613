/*
 * Plays whole missions through commands and checks their rules. The briefing holds the timer and
 * the gun, and a shot spends a bullet, kicks the player back and starts a cooldown. Only hits on
 * soldiers count as kills, and the last kill scores and saves the mission. Running out of bullets
 * or time fails it, pause stops time, and the end buttons load their scenes after set delays.
 * Shoot's static counters and GoLevel17.LevelIsDone are read straight from the scripts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// The log line each ad is expected to leave.
    /// </summary>
    const string Ad = "Ad: interstitial shown";

    [Fact]
    public void EverySceneLoadsWithNoError()
    {
        Start("Main", "wait 0.1");
        AssertNoErrors();
        Start("missions", "wait 0.1");
        AssertNoErrors();
        for (int n = 1; n <= 24; n++)
        {
            // The briefing is closed in every mission before the 0.1 s run, and the number text
            // keeps a space on each side.
            Start("Mission" + n, "button Xclose_Button", "wait 0.1");
            AssertNoErrors();
            Assert.Equal($" Mission {n} ", Text("MissionNumberText"));
        }
    }

    [Fact]
    public void BriefingHoldsTheTimerUntilItIsClosed()
    {
        Start("Mission1", "wait 0.1");
        Assert.Equal(" You have only 45 Seconds to kill 3 Soldiers ", Text("WtsMissionText"));
        // 1.1 s have passed, yet the timer still reads its full 45 because the briefing is open.
        Play("wait 1");
        Assert.Equal("45.00", Text("TimerText"));
        Assert.False(Obj("PauseButton").GetComponent<Image>().enabled);
        Play("button Xclose_Button", "wait 1");
        Assert.False(Active("WtsMissionBg"));
        Assert.True(Obj("PauseButton").GetComponent<Image>().enabled);
        // One second after closing, the timer reads about 44, with 0.1 allowed either way for
        // frame steps.
        Assert.InRange(Number("TimerText"), 43.9f, 44.1f);
        Assert.Equal("0/3", Text("KilledText"));
        Assert.Equal("12", Text("BulletNumText"));
    }

    [Fact]
    public void FireSpawnsABulletWithForceSpendsItAndUndoesTheRecoil()
    {
        Start("Mission1", "button Xclose_Button", "touch AtleqTex");
        Assert.NotEqual(Vector3.zero, Obj("Bullet(Clone)").GetComponent<Rigidbody>().relativeForce);
        Assert.Equal(11, Shoot.BulletNum);
        Assert.Equal(1, Shoot.UsedBulletsNum);
        // The recoil puts the player at exactly (2, 4.5, 0), and 0.05 s later the player is back
        // at zero.
        Assert.Equal(new Vector3(2, 4.5f, 0), Obj("Me").transform.position);
        Play("wait 0.05");
        Assert.Equal(Vector3.zero, Obj("Me").transform.position);
        Assert.Equal("11", Text("BulletNumText"));
        // After the 1.5 s wait the fire key shoots again, leaving 10 of the 12 bullets.
        Play("wait 1.5", "key left ctrl");
        Assert.Equal(2, Count("Bullet(Clone)"));
        Assert.Equal(10, Shoot.BulletNum);
    }

    [Fact]
    public void NoShotDuringTheBriefingTheCooldownWithNoBulletsOrAtLevelEnd()
    {
        // Both ways of firing are ignored while the briefing is open.
        Start("Mission1", "touch AtleqTex", "key left ctrl");
        Assert.Equal(0, Count("Bullet(Clone)"));
        // The key fires as soon as the briefing closes. A touch 1 s later is still blocked, one at
        // 1.6 s fires, and a key 1 s after that is blocked again, so the cooldown lies between 1
        // and 1.6 s.
        Play("button Xclose_Button", "key left ctrl", "wait 1", "touch AtleqTex");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Play("wait 0.6", "touch AtleqTex", "wait 1", "key left ctrl");
        Assert.Equal(2, Count("Bullet(Clone)"));
        Start("Mission20", "button Xclose_Button");
        // Four tries spend only three bullets, so Mission20 starts with 3.
        Shots(4);
        Assert.Equal(3, Shoot.UsedBulletsNum);
        Assert.Equal(0, Shoot.BulletNum);
        // One kill completes Mission20 within 2.1 s. A shot after that is not counted, so the used
        // count stays at 1.
        Start("Mission20", "button Xclose_Button", "touch AtleqTex", "hit soldier", "wait 2.1");
        Assert.True(Active("MissionCompletePanel"));
        Shots(1);
        Assert.Equal(1, Shoot.UsedBulletsNum);
    }

    [Fact]
    public void HitsCountASoldierOnlyAndRemoveTheBullet()
    {
        Start("Mission1", "button Xclose_Button", "touch AtleqTex", "hit soldier", "wait 0.1");
        Assert.Equal(1, Count("Blood(Clone)"));
        Assert.Equal(9, Host.Objects.Count(o => o.tag == "soldier"));
        Assert.Equal(0, Count("Bullet(Clone)"));
        Assert.Equal("1/3", Text("KilledText"));
        Play("wait 1.5");
        // A hit on terrain leaves dust. Hits on the tank and the wall leave neither blood nor
        // dust, leave both standing and add no kill.
        Shots(1, "Terrain");
        Assert.Equal(1, Count("Dust(Clone)"));
        Shots(1, "Tank-T90");
        Shots(1, "Jedar");
        Assert.Equal(0, Count("Bullet(Clone)"));
        Assert.Equal(1, Count("Blood(Clone)"));
        Assert.Equal(1, Count("Dust(Clone)"));
        Assert.True(Active("Tank") && Active("Jedar"));
        Assert.Equal("1/3", Text("KilledText"));
    }

    [Fact]
    public void TheLastKillCompletesTheMissionScoresAndSavesIt()
    {
        Start("Mission1", "button Xclose_Button");
        // The three kills land 0, 2 and 4 s after the briefing closes, which is why the used time
        // reads 4.
        KillAll(3);
        Assert.Equal("3/3", Text("KilledText"));
        Assert.True(Active("MissionCompletePanel"));
        Play("wait 0.1");
        int score = int.Parse(Text("CurrentScoreText").Replace("Current Score : ", ""));
        // The score is the timer left times 10, plus 90, cut to a whole number, with 1 allowed
        // either way. For example, a timer of 40.83 gives (int)(408.3 + 90) = 498.
        int expected = (int)(Number("TimerText") * 10 + 9 * 10);
        Assert.InRange(score, expected - 1, expected + 1);
        Assert.Equal(score, Pref("BestScoreL1"));
        Assert.Equal(1, Pref("SavedLevel_L1_Done"));
        Assert.Equal("Your Best Score : " + score, Text("BestScoreText"));
        Assert.Equal("Used Time : 4", Text("UsedTimeText"));
        Assert.Equal("Used Bullets : 3", Text("UsedBulletsText"));
        // The saved done value lets mission 2 open once the missions scene has loaded after 3 s.
        Play("button GoToMissions_Button", "wait 3", "button MoveToScne_2");
        Assert.Equal("Mission2", Scene);
    }

    [Fact]
    public void ALowerScoreKeepsTheBestScore()
    {
        // A stored best of 9999 is far above what this run can score, so it must survive.
        PlayerPrefs.SetInt("BestScoreL1", 9999);
        Start("Mission1", "button Xclose_Button");
        KillAll(3);
        Play("wait 0.1");
        Assert.Equal(9999, Pref("BestScoreL1"));
        Assert.Equal("Your Best Score : 9999", Text("BestScoreText"));
    }

    [Fact]
    public void CompletingMission16OpensLevel17()
    {
        Start("Mission16", "button Xclose_Button");
        // Two kills finish Mission16. The static flag is set at once, while the save of 16 and the
        // unlocked level 17 show only after the missions scene loads.
        KillAll(2);
        Assert.True(GoLevel17.LevelIsDone);
        Play("button GoToMissions_Button", "wait 3.1");
        Assert.Equal(16, Pref("SavedLevel_L16_Done"));
        Assert.False(Active("Locked17"));
    }

    [Fact]
    public void OutOfBulletsWithTooFewKillsFailsTwoSecondsLater()
    {
        Start("Mission14", "button Xclose_Button");
        // Mission14 holds four bullets and needs two kills, as the next test shows. The key press
        // below spends the last bullet, and the failure panel appears between 1.9 and 2.1 s later.
        Shots(3);
        Play("key left ctrl", "wait 1.9");
        Assert.False(Active("MissionFailedBulletsOut"));
        Play("wait 0.2");
        Assert.True(Active("MissionFailedBulletsOut"));
        Assert.False(Active("TexturesObject"));
    }

    [Fact]
    public void OutOfBulletsWithOneKillShortDoesNotFail()
    {
        Start("Mission14", "button Xclose_Button");
        Shots(1, "soldier");
        Shots(3);
        // The last shot was 2.1 s ago, past the delay that fails the mission above. With the
        // mission only one kill short, no failure panel shows.
        Play("wait 0.6");
        Assert.Equal(0, Shoot.BulletNum);
        Assert.False(Active("MissionFailedBulletsOut"));
    }

    [Fact]
    public void TimeOutHidesTheWallLetsTheEnemiesGoAndFails()
    {
        // Mission20's timer runs out between 7.9 and 8.1 s after the briefing closes. The wall
        // goes at that moment, but the failure panel waits about 2 s more.
        Start("Mission20", "button Xclose_Button", "wait 7.9");
        Assert.True(Active("Jedar"));
        Play("wait 0.2");
        Assert.Equal("0.00", Text("TimerText"));
        Assert.False(Active("Jedar"));
        Assert.True(Obj("Tank").transform.position.z > 150);
        Assert.False(Active("MissionFailedTimerOut"));
        Play("wait 2");
        Assert.True(Active("MissionFailedTimerOut"));
        Assert.False(Active("smalljedar"));
        Assert.True(Active("JedarAroundMe"));
    }

    // A soldier's own attack moves it 29 units a second; getting away adds TranslateSoldier's speed.
    [Fact]
    public void EnemiesGetAwayWhenTimeRunsOutAndNotInTheRetriedMission()
    {
        Start("Mission20", "button Xclose_Button", "wait 8.1");
        var soldier = Obj("Soldier1").transform;
        var tank = Obj("Tank").transform;
        var (soldierAt, tankAt) = (soldier.position, tank.position);
        Play("wait 0.01");
        // One Host.Step after the timeout, the soldier has covered both speeds together and the
        // tank the getaway speed alone, checked to 3 decimal places.
        Assert.Equal((29 + 10) * Host.Step, Distance(soldier.position, soldierAt), 3);
        Assert.Equal(10 * Host.Step, Distance(tank.position, tankAt), 3);
        // Retry reloads Mission20 within 6.1 s, as the two load lines show. The new timer has not
        // run out, so only the soldier's own attack moves it and the tank stays put.
        Play("button Retry_Button", "wait 6.1");
        Assert.Equal(2, Host.Printed.Count(line => line == "Loaded scene 21: Mission20"));
        soldier = Obj("Soldier1").transform;
        (soldierAt, tankAt) = (soldier.position, Obj("Tank").transform.position);
        Play("wait 0.01");
        Assert.Equal(29 * Host.Step, Distance(soldier.position, soldierAt), 3);
        Assert.Equal(tankAt, Obj("Tank").transform.position);
    }

    [Fact]
    public void PauseStopsTimeAndResumeBringsEverythingBack()
    {
        // Pause does nothing while the briefing is open.
        Start("Mission1", "button Pause_button");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PausedMenu"));
        Play("button Xclose_Button", "button Pause_button");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PausedMenu"));
        Assert.False(Active("TexturesObject") || Active("HandObj") || Active("canvasSlider"));
        // Resume restarts the canvas sound at once. The menu stays up until the 0.1 s wait, after
        // which the hidden controls return and time runs again.
        Play("button Resume_button");
        Assert.True(Obj("Canvas").GetComponent<AudioSource>().isPlaying);
        Assert.True(Active("PausedMenu"));
        Play("wait 0.1");
        Assert.False(Active("PausedMenu"));
        Assert.True(Active("TexturesObject") && Active("HandObj") && Active("canvasSlider"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EndButtonsLoadTheNextTheSameMainOrMissionsScene()
    {
        // Next_Mission loads Mission2 at once.
        Start("Mission1", "button Next_Mission");
        Assert.Equal("Mission2", Scene);
        // Retry shows an ad by 5.9 s and reloads the scene between 5.9 and 6.1 s.
        Start("Mission1", "button Retry_Button", "wait 5.9");
        Assert.True(Printed(Ad));
        Assert.Single(Host.Printed, "Loaded scene 2: Mission1");
        Play("wait 0.2");
        Assert.Equal(2, Host.Printed.Count(line => line == "Loaded scene 2: Mission1"));
        // The main menu loads between 2.9 and 3.1 s, and missions by 3.1 s.
        Start("Mission1", "button GoMainMenu_button", "wait 2.9");
        Assert.Equal("Mission1", Scene);
        Play("wait 0.2");
        Assert.Equal("Main", Scene);
        Start("Mission1", "button GoToMissions_Button", "wait 3.1");
        Assert.Equal("missions", Scene);
    }

    [Fact]
    public void OlderEndButtonsLeaveAfterTheirDelays()
    {
        Start("Mission1", "click MissionsButton");
        Assert.Equal(Color.white, Obj("Missions_texture").GetComponent<GUITexture>().color);
        Play("wait 0.2");
        Assert.Equal("missions", Scene);
        // The complete panel's button shows an ad and the loading bar by 3.9 s, and loads missions
        // between 3.9 and 4.1 s.
        Start("Mission1", "click MissionsButtonComp", "wait 3.9");
        Assert.True(Printed(Ad) && Active("LoadingBar"));
        Assert.Equal("Mission1", Scene);
        Play("wait 0.2");
        Assert.Equal("missions", Scene);
        Start("Mission1", "click Retry", "wait 6");
        Assert.True(Printed(Ad));
        Assert.Equal(2, Host.Printed.Count(line => line == "Loaded scene 2: Mission1"));
        // Next switches off the player's Mission1 script at once, then loads Mission2 between 5.9
        // and 6.1 s.
        Start("Mission1", "click Next");
        Assert.True(Active("LoadingBar"));
        Assert.False(Obj("Me").GetComponent<Mission1>().enabled);
        Play("wait 5.9");
        Assert.Equal("Mission1", Scene);
        Play("wait 0.2");
        Assert.Equal("Mission2", Scene);
    }

    [Fact]
    public void AMissionEnteredAfterTheCompletePanelsMissionsButtonShowsItsScore()
    {
        // The test leaves through the complete panel's missions button and re-enters mission 1
        // from there, then checks that a full win still shows its score.
        Start("Mission1", "click MissionsButtonComp", "wait 4.1", "button MoveToScne_1", "button Xclose_Button");
        KillAll(3);
        Play("wait 0.1");
        Assert.StartsWith("Current Score : ", Text("CurrentScoreText"));
    }

    [Fact]
    public void PlayerMovesJumpsAndTurnsWhileEnemiesMinimapAndCannonFollow()
    {
        // The briefing is left open here, and moving, turning and jumping are expected to work
        // regardless.
        Start("Mission1");
        var me = Obj("Me").transform;
        var soldierFrom = Distance(Obj("Soldier1").transform.position, me.position);
        // At the starting sensitivity a 64-pixel drag turns nothing. With sensitivity 2 the same
        // drag turns 2 degrees.
        Play("drag 64 0");
        Assert.Equal(0, me.eulerAngles.y);
        Play("button NewSensitivity 2", "drag 64 0");
        Assert.Equal(2, me.eulerAngles.y, 3);
        Play("axis Vertical 1", "wait 1", "axis Vertical 0");
        // One second of full forward input covers about 6 units.
        Assert.InRange(me.position.z, 5.9f, 6.1f);
        Play("axis Jump 1", "wait 0.1");
        Assert.True(me.position.y > 0);
        // 2 s after the jump input is released, the player stands exactly at height 0.
        Play("axis Jump 0", "wait 2");
        Assert.Equal(0, me.position.y);
        // Over the 3.1 s played, the soldier has closed in by more than 20 units.
        Assert.True(Distance(Obj("Soldier1").transform.position, me.position) < soldierFrom - 20);
        var minimap = Obj("Minimap").transform.position;
        Assert.InRange(minimap.x, me.position.x - 1, me.position.x + 1);
        Assert.InRange(minimap.y, -1, 1);
        var cannon = Obj("Cannon").GetComponent<madfa3>();
        // The cannon's aim angle on x stays within [1, 2025]. Rotating the unit forward vector by
        // its aim angles matches the cannon's facing to within 0.001.
        Assert.InRange(cannon.v3Current.x, 1, 2025);
        Assert.True(Distance(Quaternion.Euler(cannon.v3Current) * new Vector3(0, 0, 1), Obj("Cannon").transform.forward) < 0.001f);
    }
}

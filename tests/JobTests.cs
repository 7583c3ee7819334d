/*
 * Checks each job of the game end to end: the title's start into Main, the clock's days and weeks,
 * the order panels and their totals, scoring, the town's reaction, the diner, the cameras, the
 * player, the door and the menu. Each test starts a level with Play.Game, drives it with Play.Do
 * commands such as wait, set, call, touch, drag and key, and asserts on text, activity, gauges and
 * statics. The game's state is read through the static fields of pubGageController and through
 * Play.Gage.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the host's scenes and commands.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleStartsMainAtTheChosenLevel()
    {
        Play.Game(0);
        Assert.Equal("Main", Play.Scene);
        // Level 0 starts with funds of 10000, and only the impart1 gauge is shown.
        Assert.Equal("10000", Play.Text("display/money/value"));
        Assert.True(Play.On("impart1"));
        Assert.False(Play.On("impart2"));
        Assert.False(Play.Get<Image>("im2").enabled);
    }

    [Fact]
    public void ClockCountsDaysPausesEachWeekAndFailsInTheSixth()
    {
        Play.Game(1);
        Play.Do("wait 18");
        Assert.Equal("1", Play.Text("timeController/days"));
        Play.Do("wait 102");
        // At 120 seconds the week ends: time stops, the full-screen camera shows level 1's panel2,
        // and the funds are still 9000.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("1", Play.Text("timeController/weeks"));
        Assert.True(Play.On("fullScreenCamera"));
        Assert.True(Play.On("panel2"));
        Assert.False(Play.On("panel1"));
        Assert.Equal("9000", Play.Text("display/money/value"));
        for (int week = 2; week <= 6; week++)
        {
            // Confirming panel2 and playing on for a week, for weeks 2 to 6, is expected to end in
            // the Failed scene with timeScale set back to 1.
            Play.Do("call panel2 OnClickButton", "wait 120");
        }
        Assert.Equal("Failed", Play.Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PlanningShowsDaysCostTotalAndExplanation()
    {
        Play.Game(2);
        Play.Do("wait 120", "set panel3/chargingPlaBag/sli 1", "set panel3/introducingAutomobile/sli 2");
        Assert.Equal("15d", Play.Text("panel3/introducingAutomobile/timeText"));
        Assert.Equal("300", Play.Text("panel3/introducingAutomobile/moneyText"));
        // chargingPlaBag at step 1 costs 100 and introducingAutomobile at step 2 costs 300, so the
        // total is -400; step 3 costs 400, which gives -500.
        Assert.Equal("-400", Play.Text("display/minus"));
        Play.Do("set panel3/introducingAutomobile/sli 3");
        Assert.Equal("-500", Play.Text("display/minus"));
        Play.Do("call panel3/introducingAutomobile sendNumber");
        // sendNumber fills the explanation box with the order's text, which begins with this
        // string.
        Assert.StartsWith("自動車メーカー", Play.Text("explanation/text"));
    }

    [Fact]
    public void ConfirmingResumesTimeSendsTheOrdersAndHidesTheScreen()
    {
        Play.Game(0);
        Play.Do("wait 120", "set panel1/chargingPlaBag/sli 3", "set panel1/campaignRecycle/sli 1", "set panel1/holdingPlaEvent/sli 1",
            "call panel1 OnClickButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.On("fullScreenCamera"));
        Assert.False(Play.On("evaluation"));
        // Each order's step cost is taken off: 300 for chargingPlaBag at step 3, 100 for
        // campaignRecycle at step 1 and 50 for holdingPlaEvent at step 1, which leaves 9550.
        Assert.Equal(10000 - 300 - 100 - 50, pubGageController.money);
        Assert.True(Play.On("media/mobileRecyclingSpace"));
    }

    [Fact]
    public void ScoringFollowsAnOrder()
    {
        Play.Game(2);
        Play.Do("wait 120", "set panel3/introducingAutomobile/sli 3", "call panel3 OnClickButton");
        // introducingAutomobile at step 3 costs 400, so level 2's 8000 becomes 7600.
        Assert.Equal(7600, pubGageController.money);
        Assert.Equal(15f, Play.Gage.enteComprehensionLevel);
        // The order adds 15, 8 and 8 to the three corporate levels, so the index is the lowest of
        // them, 8.
        Assert.Equal(8f, pubGageController.enteEnvIndex);
        Assert.Equal(20f, Play.Find("im1").GetComponent<RectTransform>().sizeDelta.x);
        // The statistics text repeats the index and the funds in these exact formats, spacing
        // included.
        Assert.Contains("企業環境意識指数:8", Play.Get<Text>("statistics").text);
        Assert.Contains("公的資金:     7600", Play.Get<Text>("statistics").text);
    }

    [Fact]
    public void TownShowsAnOrdersLevel()
    {
        Play.Game(0);
        Play.Do("wait 120", "set panel1/campaignRecycle/sli 1", "call panel1 OnClickButton");
        Assert.True(Play.On("media/come1"));
        Assert.True(Play.On("media/mobileRecyclingSpace"));
        Play.Do("wait 6");
        // Six seconds after the campaign, ad1 is expected to be hidden.
        Assert.False(Play.On("media/ad1"));
    }

    [Fact]
    public void DinerSitsEatsAndLeaves()
    {
        Play.Game(0);
        Vector3 seat = Play.Get<NavMeshAgent>("diner").destination;
        // The diner heads to one of two seats; comparing its destination's x with seat1 picks the
        // trigger to touch.
        string seatName = seat.x == Play.Find("seat1").transform.position.x ? "seat1" : "seat2";
        Play.Do("touch diner " + seatName + " hit", "wait 11");
        Assert.Equal(30, Play.Get<Animator>("diner").GetInteger("legs"));
        // After 11 seconds seated, both animator integers read 30.
        Assert.Equal(30, Play.Get<Animator>("diner").GetInteger("arms"));
        Play.Do("wait 10");
        // Ten seconds later the diner heads home; only z is compared.
        Assert.Equal(Play.Find("home").transform.position.z, Play.Get<NavMeshAgent>("diner").destination.z);
        Play.Do("touch diner home hit");
        // Reaching home removes the diner, so Play.Find throws ArgumentException.
        Assert.Throws<ArgumentException>(() => Play.Find("diner"));
    }

    [Fact]
    public void CamerasSwitchAndTurn()
    {
        Play.Game(0);
        Play.Do("call cameras nextCam");
        Assert.True(Play.On("camera1"));
        Assert.False(Play.On("MainCamera"));
        Play.Do("call cameras previousCam", "drag 0 0 10 0");
        Assert.True(Play.On("MainCamera"));
        // A drag of 10 across turns yaw by -2, the same rate as in ControlTests.
        Assert.Equal(-2f, Play.Find("MainCamera").transform.localEulerAngles.y, 3);
        Play.Title();
        // The title scene's CameraSwitch cycles its view cameras and names the one shown.
        Play.Do("call CameraSwitch NextCamera");
        Assert.Equal("view2", Play.Get<Text>("cameraName").text);
        Assert.True(Play.On("view2"));
        Assert.False(Play.On("view1"));
    }

    [Fact]
    public void PlayerMovesWithTheArrowKeys()
    {
        Play.Game(0);
        Play.Do("key up 1");
        Assert.Equal(-10f, Play.Find("player").transform.position.x, 3);
        Play.Do("key right 0.5");
        // One second of up moves x by -10, and half a second of right moves z by 5: 10 units per
        // second either way.
        Assert.Equal(5f, Play.Find("player").transform.position.z, 3);
    }

    [Fact]
    public void DoorOpensAndCloses()
    {
        Play.Game(0);
        Play.Do("touch door/sensor player enter");
        Assert.True(Play.Get<Animator>("door").GetBool("Open"));
        Play.Do("touch door/sensor player exit");
        Assert.False(Play.Get<Animator>("door").GetBool("Open"));
    }

    [Fact]
    public void LevelResetAndMenuGoElsewhere()
    {
        Play.Game(0);
        // LevelReset reloads Main, which puts the player back at x 0 after it moved to -10.
        Play.Do("key up 1", "call LevelReset OnPointerClick");
        Assert.Equal("Main", Play.Scene);
        Assert.Equal(0f, Play.Find("player").transform.position.x);
        var printed = new StringWriter();
        TextWriter console = Console.Out;
        // LoadURL is expected to print "open URL" and the address to the console, so Console.Out
        // is captured and then restored before the assertions.
        Console.SetOut(printed);
        Play.Do("call menu LoadURL https://example.org/", "call menu SceneLoad Title");
        Console.SetOut(console);
        Assert.Contains("open URL https://example.org/", printed.ToString());
        Assert.Equal("Title", Play.Scene);
    }
}

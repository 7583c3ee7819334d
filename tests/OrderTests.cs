/*
 * Checks each level's starting funds and gauges, the days and cost shown for every step of every
 * order, the running total, the refusal of a confirm the funds can't cover, level 1's panel and
 * the escape key. The panels are set through set commands on each order's sli slider and read back
 * through their texts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The levels, the order panels, their total and their confirm, and the clock.
/// </summary>
public class OrderTests
{
    [Theory]
    [InlineData(1, "9000", false, true)]
    [InlineData(2, "8000", true, true)]
    public void EachLevelHasItsFundsAndGauges(int entry, string funds, bool corporate, bool citizen)
    {
        Play.Game(entry);
        Assert.Equal(funds, Play.Text("display/money/value"));
        Assert.Equal(corporate, Play.On("impart1") && Play.Get<Image>("im1").enabled);
        // Level 1 has funds of 9000 and only the citizen gauge; level 2 has 8000 and both gauges.
        Assert.Equal(citizen, Play.On("impart2") && Play.Get<Image>("im2").enabled);
    }

    [Fact]
    public void EachOrdersStepsGiveItsDaysAndCost()
    {
        var steps = new[]
        {
            ("chargingPlaBag", new[] { "14d 100", "10d 200", "7d 300" }),
            ("campaignRecycle", new[] { "10d 100", "7d 150", "4d 200" }),
            ("holdingPlaEvent", new[] { "7d 50", "5d 150", "3d 200" }),
            ("introducingAutomobile", new[] { "20d 200", "15d 300", "10d 400" }),
            ("developingParkSupplies", new[] { "10d 100", "8d 120", "6d 150" }),
            ("modificatingTrashStandard", new[] { "10d 100", "7d 130", "4d 150" }),
            ("guidingRbusiness", new[] { "15d 200", "13d 250", "10d 300" }),
        };
        Play.Game(2);
        foreach ((string order, string[] shown) in steps)
        {
            for (int step = 3; step >= 0; step--)
            {
                Play.Do("set panel3/" + order + "/sli " + step);
                // Step 0 reads "0d 0"; step n reads entry n-1 of the table, for example
                // introducingAutomobile at 2 reads "15d 300".
                Assert.Equal(step == 0 ? "0d 0" : shown[step - 1],
                    Play.Text("panel3/" + order + "/timeText") + " " + Play.Text("panel3/" + order + "/moneyText"));
            }
        }
    }

    [Fact]
    public void TheTotalTakesAnOrdersNewCostInPlaceOfItsOld()
    {
        Play.Game(2);
        Play.Do("set panel3/campaignRecycle/sli 1", "set panel3/chargingPlaBag/sli 1", "set panel3/chargingPlaBag/sli 3");
        // campaignRecycle at step 1 (100) plus chargingPlaBag moved from step 1 (100) to step 3
        // (300) totals 400 and not 500, because the old cost is replaced.
        Assert.Equal("-400", Play.Text("display/minus"));
        Play.Do("set panel3/chargingPlaBag/sli 0");
        Assert.Equal("-100", Play.Text("display/minus"));
        Play.Do("set panel3/campaignRecycle/sli 0");
        // With every order at 0, the total shows as "-0".
        Assert.Equal("-0", Play.Text("display/minus"));
    }

    [Fact]
    public void ConfirmIsRefusedWhileTheTotalIsNotBelowTheFunds()
    {
        Play.Game(0);
        pubGageController.money = 700;
        Play.Do("wait 120", "set panel1/chargingPlaBag/sli 3", "set panel1/campaignRecycle/sli 3", "set panel1/holdingPlaEvent/sli 3",
            "call panel1 OnClickButton", "call timeController byeSliders");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.On("evaluation"));
        Assert.Equal(700, pubGageController.money);
        Play.Do("set panel1/holdingPlaEvent/sli 2", "call timeController byeSliders");
        // holdingPlaEvent at step 2 costs 150, which makes the total 650, below 700, so the
        // evaluation is hidden.
        Assert.False(Play.On("evaluation"));
    }

    [Fact]
    public void TheSecondLevelsPanelSendsFiveOrders()
    {
        Play.Game(1);
        Play.Do("set panel2/chargingPlaBag/sli 1", "set panel2/developingParkSupplies/sli 3", "call panel2 OnClickButton");
        Assert.Equal(9000 - 100 - 150, pubGageController.money);
        // chargingPlaBag at step 1 costs 100 and developingParkSupplies at step 3 costs 150, which
        // leaves 8750; their enteAffordablity amounts, 0.5 and 0.6, match TownTests.
        Assert.Equal(0.5f + 0.6f, Play.Gage.enteAffordablity, 4);
    }

    [Fact]
    public void EscapeQuits()
    {
        int quits = 0;
        System.Action quit = () => quits++;
        Play.Game(0);
        Application.quitting += quit;
        Play.Do("key escape 0.02");
        // The handler is removed straight away, so the static event counts only this test's quit.
        Application.quitting -= quit;
        Assert.Equal(1, quits);
    }
}

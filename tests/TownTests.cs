/*
 * Checks the town's controllers: the school's boards, the umbrellas, each order's amounts added to
 * the six levels by step, the collection boxes, the cars, the table, the park kid's racket, the
 * garbage steps, the ads and the phones. Most tests confirm an order, or set the indices with
 * Play.Indices, then wait and read what is shown or the levels on Play.Gage. Objects are found by
 * path through Play.On, and spawned clones are counted by position with Count.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The town's controllers: what each shows and what it adds to the gauges.
/// </summary>
public class TownTests
{
    [Fact]
    public void SchoolShowsTheEducatingBoardOnAnEntry30SecondsAfterTheFirst()
    {
        Play.Game(0);
        Play.Do("touch stationeries kid enter", "set panel1/holdingPlaEvent/sli 1", "call panel1 OnClickButton", "wait 20", "touch stationeries kid enter");
        // The second entry comes 20 seconds after the first, too soon, so the educating board
        // stays hidden.
        Assert.False(Play.On("educating"));
        Play.Do("wait 11", "touch stationeries kid enter");
        // An entry 31 seconds after the first shows the board with general stationery, since this
        // level is below condition 3.
        Assert.True(Play.On("educating"));
        Assert.True(Play.On("generalStationeries"));
    }

    [Fact]
    public void PedestriansTakeTheSecondUmbrellaAtCondition2()
    {
        Play.Game(0);
        // ICL and IWL are raised by 50 each and an empty panel1 is confirmed; with seed 3, at
        // least one of the two pedestrians holds umb2.
        Play.Do("call gauges addsubICL 50", "call gauges addsubIWL 50", "seed 3", "call panel1 OnClickButton");
        Assert.True(Play.On("pedestrian1/umb2") || Play.On("pedestrian2/umb2"));
    }

    /* The six levels after one order of the third level's panel at a step: each controller's
     * amounts for its order's time; the other orders, at 0 days, add nothing. */
    [Theory]
    [InlineData("chargingPlaBag", 1, 0.8f, 0.8f, 50f, 0.5f, 0.7f, 0.5f)]
    [InlineData("chargingPlaBag", 2, 1f, 1f, 50f, 0.5f, 0.8f, 0.8f)]
    [InlineData("chargingPlaBag", 3, 1.2f, 1.2f, 50f, 0.7f, 1f, 1f)]
    [InlineData("campaignRecycle", 1, 5f, 5f, 50f, 0f, 5f, 0f)]
    [InlineData("campaignRecycle", 2, 8f, 8f, 50f, 0f, 8f, 0f)]
    [InlineData("campaignRecycle", 3, 10f, 10f, 50f, 0f, 10f, 0f)]
    [InlineData("holdingPlaEvent", 1, 2f, 2f, 50f, 0f, 0f, 0f)]
    [InlineData("holdingPlaEvent", 2, 5f, 5f, 50f, 0f, 0f, 0f)]
    [InlineData("holdingPlaEvent", 3, 10f, 10f, 50f, 0f, 0f, 0f)]
    [InlineData("introducingAutomobile", 1, 0f, 0f, 50f, 10f, 4f, 4f)]
    [InlineData("introducingAutomobile", 2, 0f, 0f, 50f, 12f, 6f, 6f)]
    [InlineData("introducingAutomobile", 3, 0f, 0f, 50f, 15f, 8f, 8f)]
    [InlineData("developingParkSupplies", 1, 0.1f, 0.1f, 50f, 0f, 0.3f, 0.3f)]
    [InlineData("developingParkSupplies", 2, 0.5f, 0.3f, 50f, 0f, 0.2f, 0.2f)]
    [InlineData("developingParkSupplies", 3, 0.6f, 0.4f, 50f, 0f, 0.6f, 0.6f)]
    [InlineData("modificatingTrashStandard", 1, 4.6f, 4.3f, 50f, 0f, 0f, 0.45f)]
    [InlineData("modificatingTrashStandard", 2, 5.9f, 5.45f, 50f, 0f, 0f, 0.75f)]
    [InlineData("modificatingTrashStandard", 3, 11.2f, 10.6f, 50f, 0f, 0f, 1.05f)]
    [InlineData("guidingRbusiness", 1, 0f, 0f, 50f, 0f, 0f, 0f)]
    [InlineData("guidingRbusiness", 3, 8f, 8f, 50f, 0f, 0f, 0f)]
    public void AnOrderAddsItsAmountsByTime(string order, int step, float icl, float iwl, float ia, float ecl, float ewl, float ea)
    {
        Play.Game(2);
        // Only the chosen order has days; the others stay at step 0, and ia stays at its starting
        // 50 in every row, so no order changes it.
        Play.Do("set panel3/" + order + "/sli " + step, "call panel3 OnClickButton", "wait 0.02");
        pubGageController gage = Play.Gage;
        Assert.Equal(new[] { icl, iwl, ia, ecl, ewl, ea },
            new[] { gage.indiComprehensionLevel, gage.indiWillingnessLevel, gage.indiAffordablity, gage.enteComprehensionLevel, gage.enteWillingnessLevel, gage.enteAffordablity },
            (a, b) => System.Math.Abs(a - b) < 1e-4);
    }

    [Fact]
    public void CollectionBoxesComeWithTheirOrder()
    {
        Play.Game(2);
        // guidingRbusiness at step 1 adds nothing to the levels, yet it still brings the boxes.
        Play.Do("set panel3/guidingRbusiness/sli 1", "call panel3 OnClickButton", "wait 0.02");
        Assert.True(Play.On("trashbox/bottleBoxes"));
        Assert.True(Play.On("trashbox/umbrellaBoxes"));
        Assert.True(Play.On("trashbox/trash"));
    }

    [Fact]
    public void CarsTurnEcoByCondition()
    {
        Play.Game(2);
        Play.Indices(40, 0);
        Assert.True(Play.On("cars/geneCars1") && Play.On("cars/ecoCars1") && Play.On("cars/ecoCars2/blues2"));
        // A second Play.Game restarts level 2, so the ente of 40 set before does not carry into
        // the indi case.
        Play.Game(2);
        Play.Indices(0, 50);
        Assert.False(Play.On("cars/geneCars2"));
        Assert.True(Play.On("cars/ecoCars2"));
        // At indi 50, ecoCars2 shows without its blues2 child, while ente 40 also shows blues2.
        Assert.False(Play.On("cars/ecoCars2/blues2"));
    }

    [Fact]
    public void TheTableShowsFoodAndWaresWhileSomeoneStays()
    {
        Play.Game(2);
        Play.Do("touch foods diner stay");
        Assert.True(Play.On("foods/food"));
        Assert.True(Play.On("foods/plaWares"));
        Play.Do("touch foods diner exit");
        // Leaving takes the food away.
        Assert.False(Play.On("foods/food"));
        Play.Indices(20, 0);
        Play.Do("touch foods diner stay");
        Assert.False(Play.On("foods/plaWares"));
        // At ente 20 the table shows general wares instead of plastic ones.
        Assert.True(Play.On("foods/geneWares"));
    }

    [Fact]
    public void SchoolShowsEcoStationeryAtCondition3()
    {
        Play.Game(2);
        Play.Do("touch stationeries kid enter");
        Play.Indices(50, 0);
        Play.Do("wait 31", "touch stationeries kid enter");
        // With ente at 50 and an entry 31 seconds after the first, the eco stationery, the board
        // and the poster all show.
        Assert.True(Play.On("ecoStationeries") && Play.On("educating") && Play.On("trashPoster"));
        Assert.False(Play.On("generalStationeries"));
    }

    [Fact]
    public void TheParkKidTakesTheEcoRacketAfterItsOrder()
    {
        Play.Game(2);
        Play.Do("touch parkKid racket hit");
        Assert.True(Play.On("parkKid/geRa"));
        Play.Do("set panel3/developingParkSupplies/sli 1", "call panel3 OnClickButton", "touch parkKid racket hit");
        Assert.False(Play.On("parkKid/geRa"));
        // After the developingParkSupplies order, the racket touch gives the eco racket instead.
        Assert.True(Play.On("parkKid/eRa"));
    }

    [Fact]
    public void GarbageComesByStep()
    {
        Play.Game(2);
        Play.Do("wait 5.1");
        Assert.Equal(3, Count("garbage(Clone)", 40));
        // After 5.1 seconds there are three garbage objects at x 40 and two at x 50.
        Assert.Equal(2, Count("garbage(Clone)", 50));
        Play.Do("call garbageDisposalSite changeSteps 3", "wait 1.1");
        // Step 3 makes sorted garbage instead, two within 1.1 seconds.
        Assert.Equal(2, Count("sortedGarbage(Clone)", 40) + Count("sortedGarbage(Clone)", 50));
        // Only the new step's timers run: household garbage every 5 seconds.
        Play.Do("wait 10");
        Assert.Equal(3, Count("sortedGarbage(Clone)", 40));
        Play.Do("wait 100");
        int all = Count("sortedGarbage(Clone)", 40);
        Play.Do("wait 10");
        // A hundred seconds later, the sorted garbage at x 40 has stopped growing.
        Assert.Equal(all, Count("sortedGarbage(Clone)", 40));
    }

    [Fact]
    public void AdsChangeWithoutRepeating()
    {
        Play.Game(2);
        Play.Do("set panel3/campaignRecycle/sli 1", "call panel3 OnClickButton", "wait 1");
        // ad1 is taken as shown one second after the campaign; every 10 seconds exactly one ad
        // shows, and it differs from the one before.
        string shown = "ad1";
        for (int change = 0; change < 3; change++)
        {
            Play.Do("wait 10");
            string[] ads = new[] { "ad1", "ad2", "ad3" }.Where(ad => Play.On("media/" + ad)).ToArray();
            Assert.Single(ads);
            Assert.NotEqual(shown, ads[0]);
            shown = ads[0];
        }
    }

    [Fact]
    public void PhonesHoldTheCallAndTurnBlueAtCondition2()
    {
        Play.Game(2);
        Play.Indices(30, 0);
        Play.Do("wait 10.5");
        Assert.True(Play.On("pedestrian1/phone"));
        Assert.Equal("blue", Play.Get<Renderer>("pedestrian1/phone").material.name);
        // With ente at 30, after 10.5 seconds pedestrian1 stands still on a call, with a phone
        // whose material is named blue.
        Assert.Equal(0f, Play.Get<UnityEngine.AI.NavMeshAgent>("pedestrian1").speed);
        // Ten seconds on, the call is over and the pedestrian walks until the next one.
        Play.Do("wait 10");
        Assert.False(Play.On("pedestrian1/phone"));
        Assert.Equal(10f, Play.Get<UnityEngine.AI.NavMeshAgent>("pedestrian1").speed);
    }

    /// <summary>
    /// Counts root objects by exact name and exact x, so a clone only counts if it sits at exactly
    /// 40 or 50.
    /// </summary>
    static int Count(string name, float x)
    {
        return SceneManager.GetSceneAt(0).GetRootGameObjects().Count(go => go.name == name && go.transform.position.x == x);
    }
}

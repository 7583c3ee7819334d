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
        Assert.False(Play.On("educating"));
        Play.Do("wait 11", "touch stationeries kid enter");
        Assert.True(Play.On("educating"));
        Assert.True(Play.On("generalStationeries"));
    }

    [Fact]
    public void PedestriansTakeTheSecondUmbrellaAtCondition2()
    {
        Play.Game(0);
        Play.Do("call gauges addsubICL 50", "call gauges addsubIWL 50", "seed 3", "call panel1 OnClickButton");
        Assert.True(Play.On("pedestrian1/umb2") || Play.On("pedestrian2/umb2"));
    }
}

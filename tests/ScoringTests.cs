/*
 * Checks pubGageController's rules: each index is the lowest level of its group, the index
 * thresholds that switch parts of the town, and the index of 80 at which each level clears. The
 * levels are raised with call gauges commands or set directly with Play.Indices.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// pubGageController: the indices, the gauges, the thresholds that switch the town, and Clear.
/// </summary>
public class ScoringTests
{
    [Fact]
    public void AnIndexIsTheLowestLevelOfItsGroup()
    {
        Play.Game(0);
        Play.Do("call gauges addsubEWL 5", "call gauges addsubECL 5");
        // ECL and EWL at 5 with EA still 0 give an index of 0, the lowest.
        Assert.Equal(0f, pubGageController.enteEnvIndex);
        Play.Do("call gauges addsubEA 5");
        Assert.Equal(5f, pubGageController.enteEnvIndex);
        Assert.Equal(12f, Play.Find("im1").GetComponent<RectTransform>().sizeDelta.x);
        Play.Do("call gauges addsubEA 10");
        // EA rises to 15 while ECL and EWL stay at 5, so the index stays 5.
        Assert.Equal(5f, pubGageController.enteEnvIndex);
        // The lowest level is raised past another: the index follows the new lowest.
        Play.Do("call gauges addsubECL 5", "call gauges addsubEWL 20");
        // ECL 10, EWL 25 and EA 15 give a new lowest of 10.
        Assert.Equal(10f, pubGageController.enteEnvIndex);
    }

    [Theory]
    [InlineData(20, 0, "plaFreeer/fewer", true)]
    [InlineData(30, 0, "cardboard/cardboard1", false)]
    [InlineData(40, 0, "cars/ecoCars1", true)]
    [InlineData(40, 0, "plaFreeer/majority", true)]
    [InlineData(0, 50, "cardboard/signboard", true)]
    [InlineData(70, 0, "park/playset2", true)]
    public void ThresholdsSwitchTheTown(float ente, float indi, string path, bool on)
    {
        Play.Game(2);
        Play.Indices(ente, indi);
        // Each row's object is on or off at exactly these indices; cardboard1 is expected off at
        // ente 30.
        Assert.Equal(on, Play.On(path));
    }

    [Theory]
    [InlineData(0, 80, 0, "Clear")]
    [InlineData(0, 0, 80, "Main")]
    [InlineData(1, 0, 80, "Clear")]
    [InlineData(2, 80, 0, "Main")]
    [InlineData(2, 80, 80, "Clear")]
    public void TheLevelsIndexAt80Clears(int entry, float ente, float indi, string scene)
    {
        Play.Game(entry);
        Play.Indices(ente, indi);
        // A level clears only when its own index reaches 80: level 0 needs ente, level 1 needs
        // indi, and level 2 needs both.
        Assert.Equal(scene, Play.Scene);
    }
}

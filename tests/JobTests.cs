using UnityEngine;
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
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("1", Play.Text("timeController/weeks"));
        Assert.True(Play.On("fullScreenCamera"));
        Assert.True(Play.On("panel2"));
        Assert.False(Play.On("panel1"));
        Assert.Equal("9000", Play.Text("display/money/value"));
        for (int week = 2; week <= 6; week++)
        {
            Play.Do("call panel2 OnClickButton", "wait 120");
        }
        Assert.Equal("Failed", Play.Scene);
    }
}

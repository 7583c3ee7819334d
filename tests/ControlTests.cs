/*
 * Plays games started with Play.Game through Play.Do commands, then reads objects back with
 * Play.Find and Play.On. The tests cover the camera drag and its reversal, camera cycling and full
 * screen, the player's single-key movement, and leaving to another scene. Every test starts its
 * game before its first command, and each assertion depends on that fresh start.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Cameras, the player, the door and the ways out of a scene.
/// </summary>
public class ControlTests
{
    [Fact]
    public void DirectionChangeReversesTheDrag()
    {
        Play.Game(0);
        Play.Do("drag 0 0 10 5");
        Vector3 turned = Play.Find("MainCamera").transform.localEulerAngles;
        // A drag of 10 across and 5 up is expected to turn yaw by -2 and pitch by 1, which is 0.2
        // degrees per unit, with the sideways turn negated.
        Assert.Equal(-2f, turned.y, 3);
        Assert.Equal(1f, turned.x, 3);
        Play.Do("call cameraChasing DirectionChange", "drag 0 0 10 5");
        turned = Play.Find("MainCamera").transform.localEulerAngles;
        // After DirectionChange the same drag is expected to undo the first one, leaving both
        // angles at 0.
        Assert.Equal(0f, turned.y, 3);
        Assert.Equal(0f, turned.x, 3);
    }

    [Fact]
    public void CamerasWrapBothWaysAndFullScreenReturnsToTheSameOne()
    {
        Play.Game(0);
        Play.Do("call cameras previousCam");
        // From MainCamera, previousCam wraps round to camera5.
        Assert.True(Play.On("camera5"));
        Assert.False(Play.On("MainCamera"));
        Play.Do("call cameras nextCam");
        Assert.True(Play.On("MainCamera"));
        Play.Do("call cameras previousCam", "call cameras OnFScam");
        Assert.True(Play.On("fullScreenCamera"));
        Assert.False(Play.On("camera5"));
        Play.Do("call cameras OffFScam");
        // OffFScam returns to camera5, the camera that was on before full screen, and not to
        // MainCamera.
        Assert.True(Play.On("camera5"));
        Assert.False(Play.On("fullScreenCamera"));
    }

    [Fact]
    public void ThePlayerTakesOneKeyAtATime()
    {
        Play.Game(0);
        Input.keys.Add("down");
        Input.keys.Add("left");
        Play.Do("wait 1");
        Input.keys.Clear();
        // With down and left held together, only down moves the player: x reaches 10 after one
        // second and z stays 0.
        Assert.Equal(10f, Play.Find("player").transform.position.x, 3);
        Assert.Equal(0f, Play.Find("player").transform.position.z, 3);
    }

    [Fact]
    public void BackToTitleFromClear()
    {
        Play.Game(0);
        Play.Indices(80, 0);
        Play.Do("call backToTitle goTitle");
        Assert.Equal("Title", Play.Scene);
    }

    [Fact]
    public void SceneLoadFromThePausedGameLetsTimeRun()
    {
        Play.Game(0);
        Play.Do("wait 120");
        // At 120 seconds the first week's pause has stopped time.
        Assert.Equal(0f, Time.timeScale);
        Play.Do("call menu SceneLoad Main", "wait 18");
        Assert.Equal(1f, Time.timeScale);
        // The day counter reads 1 after 18 seconds, the same as at a fresh start, so the load
        // leaves time running.
        Assert.Equal("1", Play.Text("timeController/days"));
    }
}

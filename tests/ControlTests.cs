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
        Assert.Equal(-2f, turned.y, 3);
        Assert.Equal(1f, turned.x, 3);
        Play.Do("call cameraChasing DirectionChange", "drag 0 0 10 5");
        turned = Play.Find("MainCamera").transform.localEulerAngles;
        Assert.Equal(0f, turned.y, 3);
        Assert.Equal(0f, turned.x, 3);
    }
}

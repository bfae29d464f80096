/*
 * Checks GameScene's camera through typed commands: it follows the player's x at height 0, Up and
 * Down arrows zoom its orthographic size between 3 and 5 while N resets it to 5, and after a
 * shaking round it is back at height 0 once the player wraps.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void CameraFollowsThePlayerAndZoomsWithUpDownAndN()
    {
        Enter(0);
        var camera = Find("Main Camera");
        Type("RightArrow 50", "1");
        Assert.Equal(Player.position.x, camera.transform.position.x, 3);
        Assert.Equal(0, camera.transform.position.y, 3);
        // From 5, 40 frames of UpArrow reach 4 and 20 of DownArrow give back 0.5, so the zoom
        // moves 0.025 a frame either way.
        Type("UpArrow 40");
        Assert.Equal(4, camera.GetComponent<Camera>().orthographicSize, 2);
        Type("DownArrow 20");
        Assert.Equal(4.5, camera.GetComponent<Camera>().orthographicSize, 2);
        Type("N");
        Assert.Equal(5, camera.GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void ZoomStopsAtThreeAndFive()
    {
        Enter(0);
        var camera = Find("Main Camera").GetComponent<Camera>();
        // At 0.025 a frame, 200 frames would carry the size a full 5 units, so these ranges show
        // it stops at 3 and 5; the slack allows for float steps.
        Type("UpArrow 200");
        Assert.InRange(camera.orthographicSize, 2.97f, 3.01f);
        Type("DownArrow 200");
        Assert.InRange(camera.orthographicSize, 4.99f, 5.03f);
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(0, 1)]
    public void CameraIsBackAtItsHeightAfterTheShakingRound(int level, int abnormality)
    {
        Enter(0, survival: level == 0);
        Draw(level, abnormality);
        var camera = Find("Main Camera").transform;
        HoldUntil("RightArrow LeftShift", () => Player.position.x > 80);
        Assert.NotEqual(0f, camera.position.y);
        HoldUntil("RightArrow LeftShift", () => Player.position.x < 10);
        Type("1");
        Assert.Equal(0f, camera.position.y);
    }
}

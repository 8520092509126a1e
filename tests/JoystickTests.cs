/*
 * Checks the jump stick's Joystick: a held finger clamps the stick's position to its reach and
 * moves its gui inset, release recenters both, and quick taps add up until 20 idle frames reset
 * them.
 */
using UnityEngine;
using Xunit;

public class JoystickTests
{
    [Fact]
    public void AFingerHoldsTheStickWithinItsReachAndQuickTapsCountUntilTheyFallBack()
    {
        Game game = Run.Start(1);
        var stick = Run.Find("jump").GetComponent<Joystick>();
        // An x of 2 is clamped to 1 while -0.5 passes through, and the inset moves 60 pixels from
        // its rest of 800.
        game.Do("hold jump 2 -0.5\nframes 2");
        Assert.True(stick.IsFingerDown());
        Assert.Equal(1, stick.position.x);
        Assert.Equal(-0.5f, stick.position.y);
        Assert.Equal(800 + 60, stick.guiTexture.pixelInset.x);
        game.Do("release jump\nframes 1");
        Assert.False(stick.IsFingerDown());
        Assert.Equal(0, stick.position.x);
        Assert.Equal(800, stick.guiTexture.pixelInset.x);
        Assert.Equal(1, stick.tapCount);
        game.Do("tap jump");
        Assert.Equal(2, stick.tapCount);
        game.Command("frames 20");
        Assert.Equal(0, stick.tapCount);
        game.Do("tap jump");
        Assert.Equal(1, stick.tapCount);
        // A disabled stick does not register the held finger.
        stick.enabled = false;
        game.Do("hold jump 0 0\nframes 2");
        Assert.False(stick.IsFingerDown());
    }
}

/*
 * Loads level 1, drives it with Game's text commands (hold, tap or release a named stick, then run
 * some frames) and checks the third-person camera, the first-person switch and wall hugging
 * through transforms, static flags and the returned screen text. Run.Put places the player at an
 * x, z point and returns its transform; some static fields are set directly to reach a state.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    [Fact]
    public void AnObstacleBehindThePlayerPullsTheCameraInUntilThePlayerLeaves()
    {
        Game game = Run.Start(1);
        Transform camera = Run.Find("ThirdPersonCamera").transform;
        // At the start point the camera sits nearer than 3 units behind its parent; 60 frames of
        // moving away and 120 more let it ease back past 5.9.
        Assert.True(camera.localPosition.z > -3);
        game.Do("hold move 1 0\nframes 60\nrelease move\nframes 120");
        Assert.True(camera.localPosition.z < -5.9f);
    }

    [Fact]
    public void TheViewStickTogglesFirstPersonWhereTheFirstPersonSticksMoveAndTurn()
    {
        Game game = Run.Start(1);
        Transform snake = Run.Put("Snake", 0, -10);
        var firstPerson = snake.GetComponent<FirstPersonControl>();
        string screen = game.Do("tap view\nframes 40");
        Assert.True(ZoomCamera.primera);
        Assert.True(firstPerson.enabled);
        Assert.Contains($"camera ThirdPersonCamera {Run.Find("FirstPersonAnchor").transform.position}", screen);
        game.Do("hold fpmove 0 1\nframes 61\nrelease fpmove");
        // From z = -10, 61 frames of the forward first-person stick must end between -5.5 and
        // -4.5.
        Assert.InRange(snake.position.z, -5.5f, -4.5f);

        game.Do("tap view\nframes 2");
        Assert.False(ZoomCamera.primera);
        Assert.False(firstPerson.enabled);
        Vector3 before = snake.position;
        game.Do("hold fpmove 0 1\nhold fprotate 1 0\nframes 30\nrelease fpmove\nrelease fprotate");
        // Positions are compared as one-decimal strings, so drift under 0.05 on each axis still
        // passes.
        Assert.Equal(before.ToString(), snake.position.ToString());
        Assert.True(Vector3.Angle(snake.forward, Vector3.forward) < 1);

        // With menu.arma set to 3, and without another tap of view, 61 frames of fprotate must
        // turn the player 45 to 55 degrees.
        menu.arma = 3;
        game.Do("frames 2\nhold fprotate 1 0\nframes 61\nrelease fprotate");
        Assert.InRange(Vector3.Angle(snake.forward, Vector3.forward), 45, 55);
    }

    [Fact]
    public void TheParedStickHugsTheWallUntilThePlayerMovesAndTheCameraEasesToItsSpot()
    {
        Game game = Run.Start(1);
        // No wall button shows before the player stands at (20, -15); two frames after being put
        // there it does.
        Assert.DoesNotContain("gui pared", game.Command("frames 1"));
        Transform snake = Run.Put("Snake", 20, -15);
        Transform camera = Run.Find("ThirdPersonCamera").transform;
        Assert.Contains("gui pared", game.Command("frames 2"));
        float before = Vector3.Distance(camera.position, Run.Find("CameraSpot").transform.position);
        string screen = game.Do("tap pared\nframes 2");
        Assert.True(CameraRelativeControl.pared);
        Assert.Contains("Snake (20.0, 0.0, -15.0) pared", screen);
        Assert.True(Vector3.Angle(snake.forward, -Vector3.forward) < 1);
        Assert.True(Vector3.Distance(camera.position, Run.Find("CameraSpot").transform.position) < before);
        game.Command("frames 60");
        Assert.True(Vector3.Distance(camera.position, Run.Find("CameraSpot").transform.position) < 0.01f);
        Assert.True(Vector3.Angle(camera.forward, Run.Find("CameraSpot").transform.forward) < 1);
        game.Do("hold move 1 0\nframes 2");
        Assert.False(CameraRelativeControl.pared);
        game.Do("release move\nframes 2\ntap pared\nframes 2");
        Assert.True(CameraRelativeControl.pared);
        // Raising the alarm with time left cancels wall hugging within one frame.
        Alarma.halarma = true;
        Alarma.tiempoalarma = 10;
        game.Command("frames 1");
        Assert.False(CameraRelativeControl.pared);
    }
}

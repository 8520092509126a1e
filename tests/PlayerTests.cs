/*
 * Checks Snake's stances and attacks as driven by the sticks. The jump stick toggles between
 * crouching and standing unless a low ceiling blocks standing, and jumps happen while moving or
 * from the rotate stick. The punch stick punches, turns Snake toward a nearby enemy and chokes one
 * from behind. The shoot stick fires the weapon picked by menu.arma from its own ammo field, and
 * it turns Snake toward an enemy in the aim zone.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void TheJumpStickCrouchesStandsAndRollsAndTheRotateStickJumps()
    {
        Game game = Run.Start(1);
        Transform snake = Run.Find("Snake").transform;
        // From standing, one tap plays seagacha and settles into idleagachado within 70 frames.
        Assert.Contains("Snake (0.0, 0.0, 0.0) seagacha", game.Command("tap jump"));
        Assert.Contains("Snake (0.0, 0.0, 0.0) idleagachado", game.Command("frames 70"));
        // Eleven frames of full forward input while crouched move Snake 0.5 on z.
        Assert.Contains("Snake (0.0, 0.0, 0.5) runagachado", game.Do("hold move 0 1\nframes 11\nrelease move"));
        Assert.Contains("selevanta", game.Do("frames 2\ntap jump"));
        Assert.Contains("Snake (0.0, 0.0, 0.5) idle", game.Command("frames 70"));
        Assert.Contains("jump", game.Do("hold move 1 0\nframes 5\ntap jump"));
        Assert.Contains("run", game.Command("frames 80"));
        // Two taps on the rotate stick lift Snake above 0.5 within 10 frames.
        game.Do("tap rotate\ntap rotate\nframes 10");
        Assert.True(snake.position.y > 0.5);
    }

    [Fact]
    public void ACrouchedPlayerCannotStandUnderTheLowCeiling()
    {
        Game game = Run.Start(1);
        game.Do("tap jump\nframes 70");
        // Snake crouches first, then crawls 50 frames along +x from (31, -15) to end up under the
        // ceiling, where the standing tap leaves it crouched.
        Run.Put("Snake", 31, -15);
        game.Do("hold move 1 0\nframes 50\nrelease move\nframes 2\ntap jump");
        Assert.Contains("idleagachado", game.Command("frames 70"));
        Assert.True(CameraRelativeControl.agachado);
    }

    [Fact]
    public void ThePunchStickPunchesTurnsToTheEnemyAndChokesFromBehind()
    {
        Game game = Run.Start(1);
        Assert.Contains("Snake (0.0, 0.0, 0.0) punch1", game.Do("hold punch 0 0\nframes 2\nrelease punch\nframes 60"));
        Transform snake = Run.Put("Snake", 30, 15);
        // Facing +x at (30, 15), Snake has Enemy1 5 units away on +z, and a punch turns Snake to
        // face it.
        snake.rotation = Quaternion.Euler(0, 90, 0);
        game.Do("frames 2\nhold punch 0 0\nframes 2\nrelease punch\nframes 60");
        Assert.True(Vector3.Angle(snake.forward, Vector3.forward) < 1);
        Run.Put("Snake", 30, 18);
        // From 2 units south, a three-frame punch hold draws Snake to z 18.4 and puts Enemy1 into
        // ahorcado, and the enemy later drops Regalo and is removed.
        string screen = game.Do("frames 2\nhold punch 0 0\nframes 3\nrelease punch");
        Assert.Contains("Snake (30.0, 0.0, 18.4)", screen);
        Assert.Contains("Enemy1Model (30.0, 0.0, 20.0) ahorcado", screen);
        Assert.Contains("made Regalo(Clone)", game.Command("frames 200"));
        Assert.DoesNotContain("Enemy1", game.Command("frames 1"));
    }

    [Fact]
    public void ThePistolShootsUntilEmptyTheAK47AndTheLauncherToo()
    {
        Game game = Run.Start(1);
        // With one round, the first shot spends it, and the second plays shootsin and
        // nodisparosound and creates nothing.
        menu.balaspistola = 1;
        string screen = game.Do("hold shoot 0 0\nframes 2\nrelease shoot");
        Assert.Contains("made BalaPlayer(Clone)", screen);
        Assert.Contains("Snake (0.0, 0.0, 0.0) Shoot", screen);
        Assert.Contains("sound disparosupresorsound", screen);
        Assert.Equal(0, menu.balaspistola);
        screen = game.Do("frames 40\nhold shoot 0 0\nframes 2\nrelease shoot");
        Assert.Contains("shootsin", screen);
        Assert.Contains("sound nodisparosound", screen);
        Assert.DoesNotContain("made", screen);

        // Each weapon draws on its own field: arma 2 spends balasmetralleta one round per short
        // hold, and arma 3 spends balasstinger and spawns Misil.
        menu.arma = 2;
        menu.balasmetralleta = 2;
        Assert.Contains("metralleta", game.Do("frames 40\nhold shoot 0 0\nframes 2\nrelease shoot"));
        Assert.Equal(1, menu.balasmetralleta);

        menu.arma = 3;
        menu.balasstinger = 1;
        Assert.Contains("made Misil(Clone)", game.Do("frames 40\nhold shoot 0 0\nframes 2\nrelease shoot"));
        Assert.Equal(0, menu.balasstinger);
    }

    [Fact]
    public void ShootingInTheAimZoneTurnsThePlayerToTheEnemy()
    {
        Game game = Run.Start(1);
        Transform snake = Run.Put("Snake", 30, 15);
        snake.rotation = Quaternion.Euler(0, 90, 0);
        // Holding shoot for 60 frames while facing +x turns Snake within 5 degrees of Enemy1's
        // direction.
        game.Do("frames 2\nhold shoot 0 0\nframes 60");
        Assert.True(Vector3.Angle(snake.forward, Vector3.forward) < 5);
    }
}

/*
 * Loads level 1, places the player where bullets, butts, the electric floor or the execution zone
 * reach it, or empties contadorvidas.toques, then checks the animation named on the player's
 * screen line, the life count, immunity blinking and the game-over buttons.
 */
using UnityEngine;
using Xunit;

public class DamageTests
{
    [Fact]
    public void AnEnemyBulletTakesALifeAndTheLifeBarShowsIt()
    {
        Game game = Run.Start(1);
        Run.Put("Snake", 30, 26);
        string screen = game.Command("frames 90");
        Assert.Contains("Snake (30.0, 0.0, 26.0) die1", screen);
        // One bullet hit leaves 19, the same count that a single butt gives below.
        Assert.Equal(19, contadorvidas.toques);
        Assert.Contains("gui LifeBar: numero19", screen);
    }

    [Fact]
    public void AButtKnocksThePlayerDownAndGivesTwoSecondsOfBlinkingImmunity()
    {
        Game game = Run.Start(1);
        Run.Put("Snake", 45, 20.8f);
        Assert.Contains("Snake (45.0, 0.0, 20.8) die2", game.Command("frames 3"));
        Assert.Equal(19, contadorvidas.toques);
        Assert.Contains("Snake (45.0, 0.0, 20.8) levanta", game.Command("frames 90"));
        game.Command("frames 50");
        Assert.True(CameraRelativeControl.inmune);
        bool hidden = false, shown = false;
        for (int i = 0; i < 20; i++)
        {
            // Sampling 20 single frames must show the model both hidden and visible at least once,
            // which is the blinking.
            bool now = game.Command("frames 1").Contains("hidden SnakeModel");
            hidden |= now;
            shown |= !now;
        }
        Assert.True(hidden && shown);
        Assert.DoesNotContain("hidden SnakeModel", game.Command("frames 120"));
        Assert.False(CameraRelativeControl.inmune);
    }

    [Fact]
    public void TheElectricFloorTakesALifeASecond()
    {
        Game game = Run.Start(1);
        Run.Put("Snake", -15, 15);
        Assert.Contains("Snake (-15.0, 0.0, 15.0) elec", game.Command("frames 125"));
        // Within 125 frames on the floor the count drops to 18; after 65 frames at (-15, 0) it
        // must stay fixed over 125 more.
        Assert.Equal(18, contadorvidas.toques);
        Run.Put("Snake", -15, 0);
        game.Command("frames 65");
        int lives = contadorvidas.toques;
        game.Command("frames 125");
        Assert.Equal(lives, contadorvidas.toques);
    }

    [Fact]
    public void AtNoLivesThePlayerDiesAndFiveSecondsLaterGameOverShows()
    {
        Game game = Run.Start(1);
        contadorvidas.toques = 0;
        string screen = game.Do("hold move 1 0\nframes 2");
        Assert.Contains("Snake (0.0, 0.0, 0.0) muerte", screen);
        // Game over must not show after 290 frames but must show by 300.
        Assert.DoesNotContain("button continue", game.Command("frames 290"));
        screen = game.Command("frames 10");
        Assert.Contains("button continue", screen);
        Assert.DoesNotContain("Snake", screen);
        Assert.False(Run.Find("Level").active);
    }

    [Fact]
    public void TheExecutionZoneStopsThePlayerTurnsTheShooterAndEndsTheGame()
    {
        Game game = Run.Start(1);
        Run.Put("Snake", -30, 15);
        string screen = game.Command("frames 3");
        // Within three frames the zone has stopped the player, played the sound and turned the
        // shooter to face -z.
        Assert.True(CameraRelativeControl.stop);
        Assert.Contains("sound sonido", screen);
        Assert.True(Vector3.Angle(Run.Find("Executioner").transform.forward, -Vector3.forward) < 1);
        Assert.Contains("button continue", game.Command("frames 120"));
    }

    [Fact]
    public void GameOverContinueReloadsTheLevelAndExitLoadsTheLevelSelect()
    {
        Game game = Run.Start(1);
        contadorvidas.toques = 0;
        game.Command("frames 305");
        Assert.Contains("level 1 loaded", game.Command("press continue"));
        Assert.Contains("Snake (0.0, 0.0, 0.0) idle", game.Command("frames 2"));
        Assert.Equal(20, contadorvidas.toques);
        contadorvidas.toques = 0;
        // 305 frames clears the 300 that game over needs; a continue reloads level 1 with 20
        // lives, and exit loads level 0, whose LEVEL 1 button shows a frame later.
        game.Command("frames 305");
        Assert.Contains("level 0 loaded", game.Command("press exit"));
        Assert.Contains("button LEVEL 1", game.Command("frames 1"));
    }
}

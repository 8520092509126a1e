/*
 * Checks level 1's pickups, door, level changes and small helpers by placing Snake on trigger
 * zones with Run.Put. Pickup zones set menu ammo, ration or targeta and then destroy themselves.
 * The pistol box refills only an empty pistol and shows again once the pistol is emptied. The lift
 * and the boss entrance load levels and keep the highest one in LastLevel, while helpers show
 * objects, remove old bullets and draw the vision gizmo.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void ThePistolBoxTakesOnlyWhileThePistolIsEmpty()
    {
        Game game = Run.Start(1);
        Assert.Contains("PistolAmmoBox", game.Command("frames 1"));
        // On the box at (-90, -15), the empty pistol takes 15 rounds, plays "sound" and hides the
        // box.
        Run.Put("Snake", -90, -15);
        string screen = game.Command("frames 2");
        Assert.Equal(15, menu.balaspistola);
        Assert.Contains("sound sound", screen);
        Assert.DoesNotContain("PistolAmmoBox", screen);
        // Stepping off and back on with 15 rounds leaves the count unchanged.
        Run.Put("Snake", -90, 0);
        game.Command("frames 2");
        Run.Put("Snake", -90, -15);
        game.Command("frames 2");
        Assert.Equal(15, menu.balaspistola);
        Run.Put("Snake", -90, 0);
        // Once the pistol is emptied again, the box is shown again.
        menu.balaspistola = 0;
        Assert.Contains("PistolAmmoBox", game.Command("frames 2"));
    }

    [Fact]
    public void PickupsAddAmmoAndKitsAndSetTheCardLevelAndGo()
    {
        Game game = Run.Start(1);
        (string zone, float x, System.Func<int> value, int expected)[] pickups =
        {
            ("AK47Ammo", -80, () => menu.balasmetralleta, 30), ("LauncherAmmo", -70, () => menu.balasstinger, 30),
            ("Kit", -60, () => menu.ration, 1), ("CardKey5", -20, () => menu.targeta, 5),
            ("CardKey1", -50, () => menu.targeta, 1), ("CardKey3", -30, () => menu.targeta, 3), ("CardKey2", -40, () => menu.targeta, 2),
        };
        // Each zone sits at z -15 on its own x. The card keys are visited as 5, 1, 3, 2, so
        // reading 1 right after 5 shows that the level is replaced, not kept at the highest.
        foreach (var (zone, x, value, expected) in pickups)
        {
            Run.Put("Snake", x, -15);
            Assert.Contains("destroyed " + zone, game.Command("frames 2"));
            Assert.Equal(expected, value());
        }
    }

    [Fact]
    public void TheCardResetSetsTheCardLevelWhenItsLevelLoadsAndGoes()
    {
        // From the level select, loading level 1 runs CardReset within two frames: targeta goes
        // from 3 to 0, and the reset object is destroyed.
        Game game = Run.Start(0);
        menu.targeta = 3;
        game.Command("press LEVEL 1");
        Assert.Contains("destroyed CardReset", game.Command("frames 2"));
        Assert.Equal(0, menu.targeta);
    }

    [Fact]
    public void TheDoorOpensForThePlayerOrAnEnemyWithTheCardLevel()
    {
        Game game = Run.Start(1);
        // At targeta 0 the door at (60, 19) is closed, and with targeta 2 it opens while Snake is
        // still far away at the origin.
        Assert.Contains("Door (60.0, 0.0, 19.0) close", game.Command("frames 1"));
        menu.targeta = 2;
        Assert.Contains("Door (60.0, 0.0, 19.0) open", game.Command("frames 1"));
        // At targeta 1 it stays closed even with Snake 6 units in front of it.
        menu.targeta = 1;
        Run.Put("Snake", 60, 13);
        Assert.Contains("Door (60.0, 0.0, 19.0) close", game.Command("frames 1"));
    }

    [Fact]
    public void TheLiftLoadsItsLevelAsyncAndStoresItSoTheLevelSelectShowsIt()
    {
        Game game = Run.Start(1);
        // The lift at (-60, 15) loads level 4 asynchronously, and its completion line appears in
        // the same frame.
        Run.Put("Snake", -60, 15);
        string screen = game.Command("frames 1");
        Assert.Contains("log: Loading complete", screen);
        Assert.Contains("level 4 loaded", screen);
        game.Command("frames 2");
        // Setting toques to 0 and waiting 305 frames leads to the exit press, which returns to a
        // level select listing LEVEL 4 but not 5.
        contadorvidas.toques = 0;
        game.Command("frames 305");
        game.Command("press exit");
        screen = game.Command("frames 1");
        Assert.Contains("button LEVEL 4", screen);
        Assert.DoesNotContain("LEVEL 5", screen);
    }

    [Fact]
    public void TheBossEntranceLoadsLevelSixAndALowerLevelDoesNotLowerTheStoredOne()
    {
        Game game = Run.Start(1);
        Run.Put("Snake", -45, 15);
        Assert.Contains("level 6 loaded", game.Command("frames 1"));
        game.Command("frames 2");
        // Loading level 4 after level 6 leaves LastLevel at 6.
        Run.Put("Snake", -60, 15);
        Assert.Contains("level 4 loaded", game.Command("frames 1"));
        Assert.Equal(6, PlayerPrefs.GetInt("LastLevel"));
    }

    [Fact]
    public void SmallHelpersShowTheirObjectsRemoveBulletsAndHoldTheAnchor()
    {
        Game game = Run.Start(1);
        // The Anchor is expected to stay at the origin.
        Assert.Contains("Anchor (0.0, 0.0, 0.0)", game.Command("frames 1"));
        Run.Put("Snake", 50, -15);
        Assert.Contains("gui ZoneCrosshair", game.Command("frames 1"));
        Run.Put("Snake", 60, -15);
        Assert.Contains("gui Mask", game.Command("frames 1"));
        // TimedSign is absent for 170 frames and appears within the next 10.
        Assert.DoesNotContain("TimedSign", game.Command("frames 170"));
        Assert.Contains("TimedSign", game.Command("frames 10"));
        menu.balaspistola = 1;
        Assert.Contains("made BalaPlayer(Clone)", game.Do("hold shoot 0 0\nframes 2\nrelease shoot"));
        // A fired BalaPlayer survives 110 frames and is destroyed within the following 20.
        Assert.DoesNotContain("destroyed BalaPlayer(Clone)", game.Command("frames 110"));
        Assert.Contains("destroyed BalaPlayer(Clone)", game.Command("frames 20"));
    }

    [Fact]
    public void TheViewConeGizmoDrawsTheSightRayAheadAndTheDetectRayBehind()
    {
        Run.Start(1);
        // Calling the gizmo method directly records two rays: the sight ray reaching 12 on z
        // ahead, and a yellow detect ray reaching -5 behind.
        Run.Find("Enemy1Vision").GetComponent<Vision2>().OnDrawGizmosSelected();
        Assert.Equal(2, Gizmos.drawn.Count);
        Assert.Equal(12, Gizmos.drawn[0].direction.z, 3);
        Assert.Equal(-5, Gizmos.drawn[1].direction.z, 3);
        Assert.Equal(Color.yellow, Gizmos.drawn[1].color);
    }
}

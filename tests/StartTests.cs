/*
 * Checks the level select and the command reader. LEVEL buttons are listed up to the LastLevel
 * stored in PlayerPrefs, and pressing one loads it. With PlayerPrefs.file set, a level reached in
 * one game is still listed at the next start. Unreadable command lines print the command list and
 * advance no frames, and the move stick walks or runs Snake in the camera's direction.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LevelSelectUnlocksTheLevelsReachedAndLoadsThePressedOne()
    {
        Game game = Run.Start(0);
        Assert.DoesNotContain("LEVEL 2", game.Command("frames 1"));
        // Storing 3 between frames lists LEVEL 3 on the next frame but not LEVEL 4.
        PlayerPrefs.SetInt("LastLevel", 3);
        string screen = game.Command("frames 1");
        Assert.Contains("button LEVEL 3", screen);
        Assert.DoesNotContain("LEVEL 4", screen);
        Assert.Contains("level 3 loaded", game.Command("press LEVEL 3"));
    }

    [Fact]
    public void TheLevelsReachedAreKeptInTheFileForTheNextStart()
    {
        // The finally block deletes the temporary file and clears the path, so later tests run
        // with no file.
        PlayerPrefs.file = System.IO.Path.GetTempFileName();
        try
        {
            Game game = Run.Start(1);
            Run.Put("Snake", -60, 15);
            game.Command("frames 1");
            Assert.Contains("button LEVEL 4", Run.Start(0).Command("frames 1"));
        }
        finally
        {
            System.IO.File.Delete(PlayerPrefs.file);
            PlayerPrefs.file = null;
        }
    }

    [Fact]
    public void ALineThatCannotBeReadPrintsTheCommandsAndTheGameGoesOn()
    {
        Game game = Run.Start(1);
        foreach (string line in new[] { "hold nothing 1 0", "frames x", "tap", "press" })
            Assert.StartsWith("commands:", game.Command(line));
        // Run.Start already ran two frames, so reaching frame 3 shows that none of the four bad
        // lines advanced a frame.
        Assert.Contains("frame 3 ", game.Command("frames 1"));
    }

    [Fact]
    public void TheMoveStickWalksOrRunsTheCameraWayAndReleaseIdles()
    {
        Game game = Run.Start(1);
        Transform snake = Run.Find("Snake").transform;
        Assert.Equal(Vector3.zero.ToString(), snake.position.ToString());
        // Holding 0.2 forward for 31 frames walks Snake to z 1.0, while a full right push runs it
        // to x 6.5 in 40 frames, facing +x.
        Assert.Contains("Snake (0.0, 0.0, 1.0) walknormal", game.Do("hold move 0 0.2\nframes 31"));
        Assert.Contains("Snake (6.5, 0.0, 1.0) run", game.Do("hold move 1 0\nframes 40"));
        Assert.True(Vector3.Angle(snake.forward, new Vector3(1, 0, 0)) < 1);
        // On release Snake drifts only to x 6.7 before idling.
        Assert.Contains("Snake (6.7, 0.0, 1.0) idle", game.Do("release move\nframes 2"));
    }
}

/*
 * Checks the radio kept in CODEC's statics. HELP opens it, showing its text and screen, hiding
 * SnakeModel and the move stick, and playing Sonido until EXIT is pressed or CODEC.tiempocodec
 * runs out. Radio zones in level 1 either open it at once or ring with a call icon, then destroy
 * themselves, and the start zone sets CODEC.escrito to its own text.
 */
using UnityEngine;
using Xunit;

public class RadioTests
{
    [Fact]
    public void HelpOpensTheRadioUntilExitOrItsTimeRunsOut()
    {
        Game game = Run.Start(1);
        game.Command("press HELP");
        string screen = game.Command("frames 2");
        Assert.Contains("box RadioStart.Texto", screen);
        Assert.Contains("hidden SnakeModel", screen);
        Assert.Contains("gui RadioScreen", screen);
        Assert.Contains("sound Sonido", screen);
        Assert.DoesNotContain("gui move", screen);
        Assert.True(Run.Find("RadioSound").activeInHierarchy);
        game.Command("press EXIT");
        screen = game.Command("frames 1");
        Assert.Contains("gui move", screen);
        Assert.DoesNotContain("RadioScreen", screen);
        Assert.DoesNotContain("hidden SnakeModel", screen);

        Run.Put("Snake", 0, -10);
        game.Command("frames 1");
        // With tiempocodec at 2, the radio is still open after 100 frames and closes within the
        // next 25, bringing the HELP button back.
        CODEC.tiempocodec = 2;
        game.Do("press HELP\nframes 100");
        Assert.True(CODEC.codecbutton);
        Assert.Contains("button HELP", game.Command("frames 25"));
        Assert.False(CODEC.codecbutton);
    }

    [Fact]
    public void RadioZonesOpenItOrRingAndGoAndTheStartZoneSetsItsText()
    {
        Game game = Run.Start(1);
        // The ring zone at (15, 15) sets the text, plays codecsonido and shows CallIcon without
        // opening the radio, and 120 frames later the icon is gone and the zone destroyed.
        Run.Put("Snake", 15, 15);
        string screen = game.Command("frames 2");
        Assert.Equal("RadioRing.Texto", CODEC.escrito);
        Assert.Contains("sound codecsonido", screen);
        Assert.Contains("gui CallIcon", screen);
        Assert.False(CODEC.codecbutton);
        screen = game.Command("frames 120");
        Assert.DoesNotContain("gui CallIcon", screen);
        Assert.Contains("destroyed RadioRing", screen);

        // The call zone at (0, 15) opens the radio directly and removes itself.
        Run.Put("Snake", 0, 15);
        screen = game.Command("frames 20");
        Assert.True(CODEC.codecbutton);
        Assert.Contains("box RadioCall.Texto", screen);
        Assert.Contains("destroyed RadioCall", screen);

        game.Command("press EXIT");
        // Back at the origin, the start zone puts its own text back into escrito.
        Run.Put("Snake", 0, 0);
        game.Command("frames 2");
        Assert.Equal("RadioStart.Texto", CODEC.escrito);
    }
}

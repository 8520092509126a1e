/*
 * Drives level 1 through text commands and checks how enemies react, by reading the printed screen
 * lines and the game's statics. Each test starts from Run.Start, which restores the statics Run
 * captured before any game ran. Snake is placed with Run.Put, relative to Enemy1 at (30, 20),
 * Enemy2 at (45, 20) and Enemy3 at (60, 17). The tests cover bullet damage and death with its
 * Regalo drop, punches on contact and the knock-down, the sight cone and the alarm with its
 * reinforcements, shooters that fire only in an alarm, and the Watcher's turning.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void PlayerBulletsHitTheEnemyUntilItDiesAndDropsItsGift()
    {
        Game game = Run.Start(1);
        // The seguir component is kept so that vida and rigidbody can be read after the enemy
        // dies.
        var enemy = Run.Find("Enemy1").GetComponent<seguir>();
        // Screen lines read "name (x, y, z) state", so this confirms Enemy1 is walking at its post
        // before any shot.
        Assert.Contains("Enemy1Model (30.0, 0.0, 20.0) walk", game.Command("frames 1"));
        // Three pistol rounds are enough for both bursts below, and Snake at z 12 stands 8 units
        // straight south of Enemy1.
        menu.balaspistola = 3;
        Run.Put("Snake", 30, 12);
        // A two-frame hold fires once, and the 25 frames after it let the bullet arrive and the
        // hit animation start.
        string screen = game.Do("hold shoot 0 0\nframes 2\nrelease shoot\nframes 25");
        Assert.Contains("Enemy1Model (30.0, 0.0, 20.0) die1", screen);
        Assert.Contains("sound punetazosound", screen);
        Assert.Equal(2, enemy.vida);
        Assert.Contains("gui Enemy1Health: numero13", screen);
        // The 40-frame hold keeps firing the remaining rounds until vida reaches 0, and die2 then
        // replaces die1.
        screen = game.Do("hold shoot 0 0\nframes 40\nrelease shoot\nframes 30");
        Assert.Equal(0, enemy.vida);
        Assert.Contains("Enemy1Model (30.0, 0.0, 20.0) die2", screen);
        Assert.Contains("gui Enemy1Health: numero0", screen);
        // Death is checked through its side effects: the vision object is destroyed and the
        // rigidbody is gone.
        Assert.Contains("destroyed Enemy1Vision", screen);
        Assert.Null(enemy.rigidbody);
        // The gift and the removal of Enemy1 come only after the death animation, within these 180
        // frames.
        screen = game.Command("frames 180");
        Assert.Contains("made Regalo(Clone)", screen);
        Assert.Contains("destroyed Enemy1", screen);
    }

    [Fact]
    public void TouchingThePlayerTheEnemyPunchesAndBacksOffAndARollKnocksItDown()
    {
        Game game = Run.Start(1);
        // At z 19.2, Snake is 0.8 units from Enemy2, close enough for a punch and a Culata spawn
        // within two frames.
        Run.Put("Snake", 45, 19.2f);
        string screen = game.Command("frames 2");
        Assert.Contains("Enemy2Model (45.0, 0.0, 20.0) punch", screen);
        Assert.Contains("made Culata(Clone)", screen);
        // After the punch the enemy backs off (atras) within 100 frames, and it walks again within
        // the next 180.
        Assert.Contains("Enemy2Model (45.0, 0.0, 20.0) atras", game.Command("frames 100"));
        Assert.Contains("Enemy2Model (45.0, 0.0, 20.0) walk", game.Command("frames 180"));

        // Snake is put 4 units away and waits out the enemy's cycle, then moves toward it and taps
        // jump while moving.
        Run.Put("Snake", 45, 16);
        game.Do("frames 130\nhold move 0 1\nframes 2\ntap jump");
        screen = game.Command("frames 30");
        Assert.Contains("Enemy2Model (45.0, 0.0, 20.0) die2", screen);
        // Once the enemy is knocked down it makes no further Culata.
        Assert.DoesNotContain("made Culata", screen);
    }

    [Fact]
    public void APlayerInSightRaisesTheAlarmAndIsShotAtButNotInTheBoxOrOutsideTheCone()
    {
        Game game = Run.Start(1);
        // At (38, 26) the offset from Enemy1 is (8, 6), which keeps Snake outside its cone, so no
        // alarm is raised.
        Run.Put("Snake", 38, 26);
        game.Command("frames 2");
        Assert.False(Alarma.halarma);
        // With item 2 and box set, Snake hides in the box at (34, 26), so the enemy stays quiet
        // even though that spot is inside its cone.
        menu.item = 2;
        menu.box = true;
        Run.Put("Snake", 34, 26);
        Assert.Contains("Snake (34.0, 0.0, 26.0) boxidle", game.Command("frames 2"));
        Assert.False(Alarma.halarma);
        // Switching to item 1 leaves the box, and within three frames the alarm starts with a
        // count of 10.
        menu.item = 1;
        string screen = game.Command("frames 3");
        Assert.Contains("box ALARMA:   10", screen);
        // The offset (4, 0, 6) runs from Enemy1 at (30, 20) to Snake at (34, 26), so the enemy has
        // turned to face Snake.
        Assert.True(Vector3.Angle(Run.Find("Enemy1").transform.forward, new Vector3(4, 0, 6)) < 1);
        Assert.Contains("sound music2", screen);
        Assert.Contains("made Refuerzo(Clone)", screen);
        Assert.DoesNotContain("camera RadarCamera", screen);
        screen = game.Command("frames 110");
        // Counting occurrences of "made BalaEnemy(Clone)" pins the firing rate: three shots in 110
        // frames.
        Assert.Equal(3, screen.Split("made BalaEnemy(Clone)").Length - 1);
        Assert.Contains("Enemy1Model (30.0, 0.0, 20.0) shoot", screen);
        // With the radio open for 200 frames, the alarm does not end: afterwards, the same 110
        // frames again yield three shots.
        CODEC.codecbutton = true;
        game.Command("frames 200");
        CODEC.codecbutton = false;
        Assert.Equal(3, game.Command("frames 110").Split("made BalaEnemy(Clone)").Length - 1);
    }

    [Fact]
    public void TheAlarmCountsDownWhileTheRadioIsClosedAndReinforcesTwiceAtMost()
    {
        Game game = Run.Start(1);
        // At (0, -10) no enemy sees Snake, so each alarm comes only from setting the statics
        // directly.
        Run.Put("Snake", 0, -10);
        for (int alarm = 0; alarm < 3; alarm++)
        {
            Alarma.halarma = true;
            Alarma.tiempoalarma = 2;
            Assert.Contains("box ALARMA:   2", game.Command("frames 2"));
            // While the radio is open, 120 frames leave tiempoalarma at 2.
            CODEC.codecbutton = true;
            game.Command("frames 120");
            Assert.Equal(2, Alarma.tiempoalarma);
            CODEC.codecbutton = false;
            // With the radio closed, 62 frames bring the count down to 1 or 0.
            game.Command("frames 62");
            Assert.InRange(Alarma.tiempoalarma, 0, 1);
            // Within 125 more frames the alarm ends: the ALARMA box is gone, and the radar camera
            // and music1 return.
            string screen = game.Command("frames 125");
            Assert.DoesNotContain("ALARMA", screen);
            Assert.Contains("camera RadarCamera", screen);
            Assert.Contains("sound music1", screen);
        }
        // Three alarms have run, yet only two Refuerzo clones exist.
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "Refuerzo(Clone)").Count);
    }

    [Fact]
    public void AnEnemyKilledInAnAlarmSendsAReinforcement()
    {
        Game game = Run.Start(1);
        Alarma.halarma = true;
        Alarma.tiempoalarma = 100;
        // Setting vida to 0 directly kills Enemy2 during a long alarm, with no shot needed.
        Run.Find("Enemy2").GetComponent<seguir>().vida = 0;
        string screen = game.Command("frames 200");
        // Two Refuerzo spawns appear in the output, and no Regalo drop appears.
        Assert.Equal(2, screen.Split("made Refuerzo(Clone)").Length - 1);
        Assert.DoesNotContain("Regalo", screen);
        Assert.Contains("destroyed Enemy2", screen);
    }

    [Fact]
    public void TriggerShootersFireAtThePlayerOnlyInAnAlarm()
    {
        Game game = Run.Start(1);
        // Snake stands 3 units in front of Enemy2, and without an alarm, 90 frames pass with no
        // enemy bullet.
        Run.Put("Snake", 45, 23);
        Assert.DoesNotContain("made BalaEnemy", game.Command("frames 90"));
        Alarma.halarma = true;
        Alarma.tiempoalarma = 100;
        string screen = game.Command("frames 70");
        Assert.Contains("Enemy2Model (45.0, 0.0, 20.0) shoot", screen);
        Assert.Contains("made BalaEnemy(Clone)", screen);

        // Near Enemy3 the radio is opened for 160 frames, which holds the alarm count, so the
        // alarm is still running when Enemy3 fires afterwards.
        Run.Put("Snake", 63, 21);
        CODEC.codecbutton = true;
        game.Command("frames 160");
        CODEC.codecbutton = false;
        screen = game.Command("frames 90");
        Assert.Contains("Enemy3Model (60.0, 0.0, 17.0) shoot", screen);
    }

    [Fact]
    public void TheWatcherFacesItsTargetUnlessStopped()
    {
        Game game = Run.Start(1);
        Transform watcher = Run.Find("Watcher").transform;
        // After one frame with Snake at (-20, -20), the Watcher's forward is expected to match
        // world forward.
        Run.Put("Snake", -20, -20);
        game.Command("frames 1");
        Assert.True(Vector3.Angle(watcher.forward, Vector3.forward) < 1);
        // With CameraRelativeControl.stop set, moving Snake elsewhere leaves the Watcher's heading
        // unchanged.
        CameraRelativeControl.stop = true;
        Run.Put("Snake", -10, -30);
        game.Command("frames 1");
        Assert.True(Vector3.Angle(watcher.forward, Vector3.forward) < 1);
    }
}

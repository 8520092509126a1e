/*
 * Runs a level as a text game. The constructor resets the engine, installs Levels.Build as the
 * scene builder and loads a level. Command parses one line, turns it into simulated finger touches
 * kept in the fingers map, steps frames as needed and returns the Screen text. Fingers stay in the
 * map between commands, so a held stick keeps being touched in every later frame until it is
 * released. Frame is the only place where those touches reach Input, and after each frame it moves
 * fingers past Began and drops the ones that have Ended.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: starts a level, drives the frame loop, feeds in the touches that the commands hold,
/// and prints the screen as text (README.md lists the commands).
/// </summary>
public class Game
{
    /// <summary>
    /// Keyed by joystick name, or "press" for a button. centre is where the finger first lands and
    /// at is where it is held, so a stick sees a Began touch on its rest place before being
    /// dragged.
    /// </summary>
    private readonly Dictionary<string, (int id, Vector2 centre, Vector2 at, TouchPhase phase)> fingers = new();
    /// <summary>
    /// Ids only increase, so a new finger never shares an id with one still in the map.
    /// </summary>
    private int nextFinger;

    public Game(int level)
    {
        Engine.Reset();
        // Must be set before LoadLevel, which builds nothing when levelBuilder is null.
        Application.levelBuilder = Levels.Build;
        Engine.LoadLevel(level);
    }

    private const string Commands = "commands: frames N, hold JOY DX DY, release JOY, tap JOY, press LABEL\n";

    public string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        // A line that cannot be read fails before it changes the game; scripts' exceptions are logged in the frame.
        try
        {
            switch (words.FirstOrDefault())
            {
                case "frames":
                    // The count is parsed again at every test; "frames 0" or a negative number
                    // runs no frame.
                    for (int i = 0; i < Number(1); i++) Frame();
                    break;
                case "hold":
                    Hold(words[1], Number(2), Number(3));
                    break;
                case "release":
                    Release(words[1]);
                    break;
                case "tap":
                    // A zero offset lands on the stick's centre. One frame delivers Began, then
                    // one frame delivers Ended, so the stick counts a single tap and lets go.
                    Hold(words[1], 0, 0);
                    Frame();
                    Release(words[1]);
                    Frame();
                    break;
                case "press":
                    // Skips "press " after trimming, so the label is the rest of the line and is
                    // matched as a prefix of the first drawn button's text. A bare "press" throws
                    // ArgumentOutOfRangeException here and returns the command list.
                    string label = line.Trim().Substring(6);
                    var button = GUI.drawn.FirstOrDefault(d => d.kind == "button" && d.text.StartsWith(label));
                    if (button.text == null) return "no button " + label + "\n";
                    // GUI rects count y from the top and touches count it from the bottom. A rect
                    // at y 100, 40 high, on the 600-high screen gives a touch at y 600 - 100 - 20
                    // = 480.
                    var at = new Vector2(button.rect.x + button.rect.width / 2, UnityEngine.Screen.height - button.rect.y - button.rect.height / 2);
                    fingers["press"] = (nextFinger++, at, at, TouchPhase.Began);
                    Frame();
                    // The Ended touch is only sent by the next frame, which a later command runs.
                    Release("press");
                    break;
                default:
                    return Commands;
            }
        }
        catch (Exception e) when (e is FormatException or IndexOutOfRangeException or ArgumentOutOfRangeException or InvalidOperationException)
        {
            return Commands;
        }
        return Screen();
    }

    private void Hold(string joystick, float dx, float dy)
    {
        // First throws InvalidOperationException for an unknown name, which the filter turns into
        // the command list.
        GameObject stick = Engine.objects.First(o => o.name == joystick && o.GetComponent<Joystick>());
        if (!fingers.TryGetValue(joystick, out var finger))
        {
            Rect rest = stick.guiTexture.pixelInset;
            finger = (nextFinger++, new Vector2(rest.x + rest.width / 2, rest.y + rest.height / 2), default, TouchPhase.Began);
        }
        else finger.phase = TouchPhase.Moved;
        float reach = stick.GetComponent<Joystick>().reach;
        // Offsets are in units of the stick's reach. With reach 60, "hold move 0.5 0" puts the
        // finger 30 pixels right of the centre; the Joystick clamps anything past 1.
        finger.at = new Vector2(finger.centre.x + dx * reach, finger.centre.y + dy * reach);
        fingers[joystick] = finger;
    }

    private void Release(string joystick)
    {
        // Releasing a stick that isn't held does nothing.
        if (fingers.TryGetValue(joystick, out var finger)) fingers[joystick] = finger with { phase = TouchPhase.Ended };
    }

    private void Frame()
    {
        Input.touches.Clear();
        // A finger comes down on the stick's centre and moves to where it is held from the next frame on.
        Input.touches.AddRange(fingers.Values.Select(f => new Touch { fingerId = f.id, position = f.phase == TouchPhase.Began ? f.centre : f.at, phase = f.phase }));
        Engine.Frame();
        // The copy lets entries be changed or removed while looping. Ended fingers go after the
        // frame that delivered them, and every other finger becomes Moved, so Began is sent only
        // once.
        foreach (var (name, finger) in fingers.ToList())
            if (finger.phase == TouchPhase.Ended) fingers.Remove(name);
            else fingers[name] = finger with { phase = TouchPhase.Moved };
    }

    public string Screen()
    {
        var screen = new StringBuilder();
        screen.AppendLine($"frame {Time.frameCount}  time {Time.time:0.00}  level {Application.loadedLevel}");
        foreach (var drawn in GUI.drawn) screen.AppendLine($"{drawn.kind} {drawn.text}");
        // Inactive objects and anything under an inactive parent are left out of every list below.
        var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        foreach (GameObject o in shown)
            if (o.guiTexture && o.guiTexture.enabled) screen.AppendLine($"gui {o.name}: {o.guiTexture.texture?.name}");
        foreach (GameObject o in shown)
            if (o.GetComponent<Camera>() is { enabled: true }) screen.AppendLine($"camera {o.name} {o.transform.position}");
        foreach (GameObject o in shown)
            if (o.renderer is { enabled: false }) screen.AppendLine($"hidden {o.name}");
        foreach (GameObject o in shown)
            if (o.animation || o.tag == "Player" || o.tag == "Enemy")
                screen.AppendLine($"{o.name} {o.transform.position} {(o.animation ? o.animation.playing : "")}".TrimEnd());
        foreach (string line in Engine.log) screen.AppendLine(line);
        // Cleared so that each screen shows only what was logged since the previous one.
        Engine.log.Clear();
        return screen.ToString();
    }
}

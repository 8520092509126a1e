using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as play/ does and drives it with the start's commands.</summary>
public static class Run
{
    // The game's statics as they are when the program starts, taken before any test runs the game.
    private static readonly (FieldInfo field, object value)[] startValues = typeof(menu).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    public static Game Start(int level)
    {
        foreach (var (field, value) in startValues) field.SetValue(null, value);
        var game = new Game(level);
        game.Command("frames 2");
        return game;
    }

    // Runs the commands, one a line, and returns all that they printed.
    public static string Do(this Game game, string commands) =>
        string.Concat(commands.Split('\n').Select(c => game.Command(c.Trim())));

    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    public static Transform Put(string name, float x, float z)
    {
        Transform t = Find(name).transform;
        t.position = new Vector3(x, 0, z);
        return t;
    }
}

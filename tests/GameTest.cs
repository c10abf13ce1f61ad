using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using PlayerHost;
using StandIn;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh scene as the player builds it, one frame in, with the game's statics
/// as they were at load, the player's output captured and its files under a temporary data path.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly List<(FieldInfo field, object value)> statics = Snapshot();
    readonly TextWriter console = System.Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "room-tests", Guid.NewGuid().ToString("N"));

    static List<(FieldInfo, object)> Snapshot()
    {
        var fields = new List<(FieldInfo, object)>();
        foreach (Type type in typeof(CORE_CONSOLE).Assembly.GetTypes())
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) fields.Add((f, f.GetValue(null)));
        }
        return fields;
    }

    protected GameTest()
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        System.Console.SetOut(output);
        Engine.DataPath = dataPath;
        Program.Start();
        Run("wait 1");
    }

    public void Dispose()
    {
        System.Console.SetOut(console);
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    protected string Output { get { return output.ToString(); } }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    /// <summary>Types each entry into the open console and presses Enter, holding Shift for an
    /// upper-case entry as the console lower-cases what is typed.</summary>
    protected static void Enter(params string[] entries)
    {
        foreach (string entry in entries)
        {
            if (entry.Any(char.IsUpper)) Run("hold LeftShift", "type " + entry, "press Return", "release LeftShift");
            else Run("type " + entry, "press Return");
        }
    }

    /// <summary>Runs console entries with the console opened and closed around them, then a frame.</summary>
    protected static void Console(params string[] entries)
    {
        Run("press BackQuote");
        Enter(entries);
        Run("press BackQuote", "wait 1");
    }

    /// <summary>Frees the cursor if it is locked and moves the pointer onto the object.</summary>
    protected static void PointAt(string name) { PointAt(Find(name)); }

    protected static void PointAt(GameObject target)
    {
        // M frees it, but types into an open console: there Alt does, once its flag says locked.
        if (Cursor.lockState == CursorLockMode.Locked) Run(CORE_CONSOLE.isOn ? "press LeftAlt" : "press M");
        if (Cursor.lockState == CursorLockMode.Locked) Run("press LeftAlt");
        Vector3 screen = Camera.main.WorldToScreenPoint(target.transform.position);
        Run("mouse " + (int)screen.x + " " + (int)screen.y);
    }

    protected static void ClickOn(string name)
    {
        PointAt(name);
        Run("click");
    }

    protected static GameObject Find(string name)
    {
        return Engine.AllObjects().FirstOrDefault(g => g.name == name);
    }

    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    protected static string Text(string name) { return Get<TextMeshProUGUI>(name).text; }
}

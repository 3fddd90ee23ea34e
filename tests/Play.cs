using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene through the player's own scene code and sends it the player's commands.</summary>
public static class Play
{
    static bool registered;

    /// <summary>Loads the scene with a new, empty save folder unless keepSave is set.</summary>
    public static void Scene(string name, params string[] choices) => Load(name, false, choices);

    public static void Load(string name, bool keepSave, params string[] choices)
    {
        if (!registered) { Scenes.Register(); registered = true; }
        if (!keepSave)
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Debug.Quiet = true;
        Engine.Errors.Clear();
        Scenes.Open(name, choices);
    }

    public static string Do(string command) => Program.Execute(command);
}

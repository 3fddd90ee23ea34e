using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes, registered with the stand-in's SceneManager, and the choices that the menu (not in
/// the files) would make before a scene loads. Each scene's builder is in its own file.
/// </summary>
public static partial class Scenes
{
    /// <summary>The choices given with the scene, kept for its reloads.</summary>
    public static string[] Choices = new string[0];
    /// <summary>Extra lines for `show`, given by a scene whose things are not units or UI.</summary>
    public static Func<string> Extra;

    public static void Register()
    {
        SceneManager.Register("AllStar", () => { Extra = null; AllStar(); });
        SceneManager.Register("PVZ", () => { Extra = null; PVZ(); });
        SceneManager.Register("Sheep", () => { Extra = null; Sheep(); });
        SceneManager.Register("Store", () => { Extra = null; Store(); });
        SceneManager.Register("Gallery", () => { Extra = null; Gallery(); });
    }

    public static void Open(string scene, string[] choices)
    {
        Choices = choices;
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>The objects every scene has: the managers that the units and cards look up.</summary>
    static MenuController Common(string gameMode, string gameMode2)
    {
        GameObject menu = Build.Obj("MenuController");
        Build.Add<EasySave>(menu);
        MenuController mc = Build.Add<MenuController>(menu);
        mc.GameMode = gameMode;
        mc.GameMode2 = gameMode2;
        mc.战吼次数 = 1;
        Build.Add<GameManager>(Build.Obj("GameManager"));
        Build.Add<PoolManager>(Build.Obj("PoolManager"));
        Build.Add<AudioManager>(Build.Obj("AudioManager"));
        Build.Add<UnityEngine.EventSystems.EventSystem>(Build.Obj("EventSystem"));
        return mc;
    }
}

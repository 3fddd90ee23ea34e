/*
 * Scene objects are made in code: Obj makes and places a GameObject, and Add and the other helpers
 * attach components and fill their fields. UI gives an object a RectTransform, turning x and y
 * into anchoredPosition and w and h into sizeDelta; Text, Panel, Button, Toggle and Dropdown all
 * build on it. Button, Toggle and Dropdown also add an Image and hook the given callback to their
 * event. Camera, Ground and Place make world objects: a tagged orthographic camera, a box collider
 * ground and a copy of a Resources prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file would hold: helpers that make scene objects and wire Inspector fields.
/// UI elements get a place on a 1920x1080 screen (pixels from the bottom left).
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, Vector3? position = null)
    {
        var go = new GameObject(name);
        // Parenting uses worldPositionStays false, so local values are kept; the position set next
        // is still a world position, applied after parenting.
        if (parent != null) go.transform.SetParent(parent, false);
        if (position.HasValue) go.transform.position = position.Value;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    public static GameObject UI(string name, Transform parent, float x, float y, float w, float h)
    {
        GameObject go = Obj(name, parent);
        var rect = go.AddComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(w, h);
        return go;
    }

    public static Text Text(string name, Transform parent, float x, float y, string text = "")
    {
        // Text elements get a 0x0 size; only their position is set.
        Text t = UI(name, parent, x, y, 0, 0).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Panel(string name, Transform parent, float x, float y, float w, float h) =>
        UI(name, parent, x, y, w, h).AddComponent<Image>();

    public static Button Button(string name, Transform parent, float x, float y, Action onClick)
    {
        // Buttons and toggles share a fixed 120x60 size; dropdowns are 160x60.
        GameObject go = UI(name, parent, x, y, 120, 60);
        go.AddComponent<Image>();
        var b = go.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    public static Toggle Toggle(string name, Transform parent, float x, float y, Action<bool> onChange)
    {
        GameObject go = UI(name, parent, x, y, 120, 60);
        go.AddComponent<Image>();
        var t = go.AddComponent<Toggle>();
        t.onValueChanged.AddListener(onChange);
        return t;
    }

    public static Dropdown Dropdown(string name, Transform parent, float x, float y, Action<int> onChange, params string[] options)
    {
        GameObject go = UI(name, parent, x, y, 160, 60);
        go.AddComponent<Image>();
        var d = go.AddComponent<Dropdown>();
        // The caption is a child Text at the same x and y, showing the first option, or an empty
        // string when no options are given.
        d.captionText = Text("Label", go.transform, x, y, options.Length > 0 ? options[0] : "");
        foreach (var o in options) d.options.Add(new Dropdown.OptionData(o));
        d.onValueChanged.AddListener(onChange);
        return d;
    }

    /// <summary>An orthographic camera; size is half the screen height in world units.</summary>
    public static Camera Camera(string name, string tag, Vector3 position, Vector3 euler, float size)
    {
        GameObject go = Obj(name, null, position);
        go.tag = tag;
        go.transform.eulerAngles = euler;
        var c = go.AddComponent<Camera>();
        c.orthographicSize = size;
        return c;
    }

    public static GameObject Ground(string name, Vector3 center, Vector3 size)
    {
        GameObject go = Obj(name, null, center);
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        return go;
    }

    /// <summary>A copy of a prefab from Resources, placed in the scene.</summary>
    public static GameObject Place(string prefab, Transform parent, Vector3 position)
    {
        // Throws ArgumentException naming the path when Resources.Load returns null.
        var source = Resources.Load<GameObject>(prefab) ?? throw new ArgumentException("No prefab " + prefab);
        GameObject go = UnityEngine.Object.Instantiate(source, position, Quaternion.identity, parent);
        // Renaming to the prefab's name drops Unity's "(Clone)" suffix, so lookups by name, as in
        // Program.Find, match the prefab name.
        go.name = source.name;
        return go;
    }
}

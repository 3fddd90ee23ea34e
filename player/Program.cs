/*
 * Main registers the scenes and opens the one named by the first argument, passing the remaining
 * arguments as its choices. It then reads standard input line by line and hands each command to
 * Execute, which switches on the first word and advances the engine where a command needs a frame.
 * Find resolves a target through Clickable, the same ordered list that Show numbers, so a number
 * printed by show stays valid only while the set of active clickables is unchanged. Press sets the
 * mouse position and sends pointer events, then steps one frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Liluo.BiliBiliLive;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player: loads a scene, then reads commands (typed or piped), one a line, and turns them into
/// frames, touches, UI presses, keys and chat.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // With no arguments it prints usage and exits with code 1.
        if (args.Length == 0)
        {
            Console.WriteLine("usage: dotnet run --project player -- <AllStar|PVZ|Sheep|Store|Gallery> [choices]");
            return 1;
        }
        Scenes.Register();
        Scenes.Open(args[0], args.Skip(1).ToArray());
        Console.WriteLine("scene " + args[0] + " loaded; type `show`, `run <seconds>`, ... or `quit`");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped, so piped scripts can carry
            // comments.
            if (line == "" || line.StartsWith("#")) continue;
            if (line == "quit") break;
            // An exception from any command prints only its message and the loop goes on; the loop
            // ends at end of input or on quit, returning 0.
            try { Console.Write(Execute(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        return 0;
    }

    /// <summary>
    /// InvariantCulture makes "0.5" parse the same on any machine locale.
    /// </summary>
    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Execute(string line)
    {
        // RemoveEmptyEntries collapses repeated spaces, and rest(i) rejoins the words from i with
        // single spaces, so "type LevelName my  level" sets the text "my level". A missing
        // argument throws IndexOutOfRangeException, which Main reports.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest(int i) => string.Join(' ', w.Skip(i));
        switch (w[0])
        {
            case "show": return Show();
            case "run": Engine.Run(Num(w[1])); return "";
            case "tap":
                Input.Tap(Num(w[1]), Num(w[2]));
                // After a tap the engine runs for three frame times, so the touch is picked up.
                Engine.Run(3 * Engine.FrameTime);
                return "";
            case "click": return Press(Find(rest(1)), "click");
            case "down": return Press(Find(rest(1)), "down");
            case "up": return Press(Find(rest(1)), "up");
            case "pick":
                Find(w[1]).GetComponent<Dropdown>().value = int.Parse(w[2]);
                Engine.Step();
                return "";
            case "type":
                Find(w[1]).GetComponent<Text>().text = rest(2);
                return "";
            case "key":
                // The key is held for w[2] seconds and the engine runs for that same span.
                Input.HoldKey(Enum.Parse<KeyCode>(w[1]), Num(w[2]));
                Engine.Run(Num(w[2]));
                return "";
            case "stick":
                // First throws when the scene has no Joystick; the axes are set directly, with no
                // frame step.
                Joystick stick = Engine.SceneObjects.Select(g => g.GetComponent<Joystick>()).First(j => j != null);
                stick.Horizontal = Num(w[1]);
                stick.Vertical = Num(w[2]);
                return "";
            case "chat":
                // w[1] is the sender, and the rest of the line is the message, sent to the room of
                // OnlineBili.Instance.
                BiliBiliLive.Send(OnlineBili.Instance.RoomID, w[1], rest(2));
                Engine.Step();
                return "";
            case "scene":
                Scenes.Open(w[1], w.Skip(2).ToArray());
                return "scene " + w[1] + " loaded\n";
            default: return "unknown command: " + w[0] + "\n";
        }
    }

    /// <summary>The UI that can be pressed: buttons, toggles, dropdowns, and cards with pointer handlers.</summary>
    public static List<GameObject> Clickable() => Engine.SceneObjects.Where(g => g.activeInHierarchy &&
        (g.GetComponent<Button>() != null || g.GetComponent<Toggle>() != null || g.GetComponent<Dropdown>() != null
         || g.GetComponent<IPointerClickHandler>() != null || g.GetComponent<IPointerDownHandler>() != null)).ToList();

    /// <summary>A clickable by its number in `show`, else any active object by name.</summary>
    public static GameObject Find(string what)
    {
        var list = Clickable();
        // A number from 1 to Count picks from the show list, so "click 3" takes list[2]. Any other
        // number falls through to the name lookup, so "9" with five clickables looks for an object
        // named "9".
        if (int.TryParse(what, out int n) && n >= 1 && n <= list.Count) return list[n - 1];
        // Among clickables, a card also matches by its role name; otherwise any active object with
        // that name is taken, else an ArgumentException is thrown.
        return list.FirstOrDefault(g => g.name == what || g.GetComponent<CardController>()?.role.roleName == what)
            ?? Engine.SceneObjects.FirstOrDefault(g => g.name == what && g.activeInHierarchy)
            ?? throw new ArgumentException("nothing called " + what);
    }

    static string Press(GameObject go, string how)
    {
        // For UI objects the mouse goes to the anchoredPosition, which Build treats as screen
        // pixels; for any other object the last mouse position is kept.
        if (go.transform is RectTransform r) Input.mousePosition = r.anchoredPosition;
        var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
        // down and up only call the matching handler. A click prefers a Button's onClick, then
        // flips a Toggle, then calls a pointer click handler. A missing handler does nothing, but
        // the frame is still stepped.
        if (how == "down") go.GetComponent<IPointerDownHandler>()?.OnPointerDown(data);
        else if (how == "up") go.GetComponent<IPointerUpHandler>()?.OnPointerUp(data);
        else if (go.GetComponent<Button>() is Button b) b.onClick.Invoke();
        else if (go.GetComponent<Toggle>() is Toggle t) t.isOn = !t.isOn;
        else go.GetComponent<IPointerClickHandler>()?.OnPointerClick(data);
        Engine.Step();
        return "";
    }

    /// <summary>What the screen shows: units, cards, texts and panels, and the clickable UI with numbers.</summary>
    public static string Show()
    {
        var o = new System.Text.StringBuilder();
        o.AppendLine($"== {SceneManager.GetActiveScene().name}  t={Time.time:F2}s");
        Camera cam = Camera.main;
        foreach (var u in Engine.SceneObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<MainController>()).Where(u => u != null))
        {
            // Without a main camera the screen point is reported as (0, 0).
            Vector3 s = cam != null ? cam.WorldToScreenPoint(u.transform.position) : Vector3.zero;
            o.AppendLine($"unit {u.name} [{u.tag}] lv{u.role_level} hp {u.role_health_current:0.#}/{u.role_health_init:0.#}"
                + (u.role_has_armor ? $" armour {u.role_armor_current:0.#}" : "") + $" at screen ({s.x:0}, {s.y:0})"
                + (u.anim != null ? " " + u.anim.CurrentState : ""));
        }
        // Texts under a parent with a click handler are left out, since that parent is listed
        // among the clickables. Newlines become spaces, so each text stays on one line.
        foreach (var g in Engine.SceneObjects.Where(g => g.activeInHierarchy && g.GetComponent<Text>() != null && g.GetComponent<Text>().text != ""
            && g.transform.parent?.GetComponent<IPointerClickHandler>() == null))
            o.AppendLine($"text {g.name}: {g.GetComponent<Text>().text.Replace('\n', ' ')}");
        // Scene-specific lines come from the Extra hook that the scene's builder set.
        if (Scenes.Extra != null) o.Append(Scenes.Extra());
        int i = 0;
        foreach (var g in Clickable())
        {
            // Numbering starts at 1, matching the numbers that Find accepts.
            i++;
            string what = g.GetComponent<Toggle>() is Toggle t ? $"toggle {(t.isOn ? "on" : "off")}"
                : g.GetComponent<Dropdown>() is Dropdown d ? $"dropdown {d.value}: {string.Join(" | ", d.options.Select((x, k) => k + "=" + x.text))}"
                : g.GetComponent<Button>() != null ? "button"
                : g.GetComponent<CardController>() is CardController c ? $"card {c.role.roleName} price {c.role.价格} level {c.role_level}" : "card";
            // A colour is printed only when the Image is not plain white.
            string colour = g.GetComponent<Image>() is Image img && img.color != Color.white ? " " + img.color : "";
            string at = g.transform is RectTransform r ? $" at ({r.anchoredPosition.x:0}, {r.anchoredPosition.y:0})" : "";
            o.AppendLine($"[{i}] {g.name} {what}{colour}{at}");
        }
        return o.ToString();
    }
}

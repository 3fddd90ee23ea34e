using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The choices last written to GameManagerConf; a reload (full tray, dropdown) keeps the asset's level.</summary>
    static string[] sheepChoicesApplied;

    /// <summary>
    /// Tile matching: the level maps of cards in the XY plane (upper layers nearer the camera, which
    /// looks along +z), the seven-slot tray, the level dropdown and the redeal button; in the defence
    /// level, a starting plant and the zombies' spawn points below the tray.
    /// </summary>
    static void Sheep()
    {
        var conf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        if (!ReferenceEquals(sheepChoicesApplied, Choices))
        {
            sheepChoicesApplied = Choices;
            conf.SheepLevel = Choices.Length > 0 ? int.Parse(Choices[0]) : 0;
        }

        MenuController mc = Common("全战", "Sheep");
        mc.主摄像机 = Build.Camera("Main Camera", "MainCamera", new Vector3(0, 0, -20), Vector3.zero, 10);
        Build.Obj("Role");
        Build.Obj("Others");
        Build.Obj("Center", null, new Vector3(0, 4, 0));

        // Made before the maps, so its Awake hides the other levels' maps before they wake.
        GameObject managerObj = Build.Obj("SheepManager");
        SheepManager sm = Build.Add<SheepManager>(managerObj);
        sm.gameManagerConf = conf;
        sm.levelList = new List<SheepLevelConf> { Resources.Load<SheepLevelConf>("Sheep/Level0"), Resources.Load<SheepLevelConf>("Sheep/Level1") };
        sm.levelMap = new List<GameObject>();
        sm.sheepList = new List<SheepCardConf>();
        sm.sheepInitNumList = new List<int>();
        sm.sheepNumList = new List<int>();
        sm.choosedSheepList = new List<SheepCardConf>();
        for (int i = 0; i < sm.levelList.Count; i++)
            sm.levelMap.Add(Map("Map" + i, sm.levelList[i].sheepInitNumList.Sum()));

        // The defence side, below the tray: red on the left, zombies from the right.
        sm.initPlant = Build.Place("Prefabs/豌豆射手", null, new Vector3(-3.5f, -6, 2));
        sm.initPlant.SetActive(false);
        sm.zombieList = new List<GameObject> { Resources.Load<GameObject>("Prefabs/普通僵尸") };
        sm.zombieBornPointList = new List<GameObject>();
        for (int i = 0; i < 3; i++)
            sm.zombieBornPointList.Add(Build.Obj("ZombieBornPoint" + i, null, new Vector3(5, -4.5f - 1.5f * i, 2)));

        // The tray: seven slots, child 1 of each showing the kind.
        GameObject trayObj = Build.Obj("Tray", null, new Vector3(0, -1.5f, 0));
        SheepChoosedCard tray = Build.Add<SheepChoosedCard>(trayObj);
        tray.cardList = new List<GameObject>();
        for (int i = 0; i < 7; i++)
        {
            GameObject slot = Build.Obj("Slot" + i, trayObj.transform, new Vector3(-4.5f + 1.5f * i, -1.5f, 0));
            Build.Add<SpriteRenderer>(Build.Obj("bg", slot.transform));
            Build.Add<SpriteRenderer>(Build.Obj("img", slot.transform));
            slot.SetActive(false);
            tray.cardList.Add(slot);
        }
        tray.plantBornPoint1 = Build.Obj("PlantBornPoint1", null, new Vector3(-5, -6, 2));
        tray.plantBornPoint2 = Build.Obj("PlantBornPoint2", null, new Vector3(-2, -6, 2));

        // Portrait screen, 1080x1920.
        sm.dpn = Build.Dropdown("Level", null, 180, 1840, sm.Drop_select, "选择关卡", "第1关", "第2关 防守");
        Build.Button("Redeal", null, 900, 1840, sm.RotateCard);
        sm.endText = Build.Text("EndText", null, 540, 1700, "通关成功").gameObject;
        sm.endText.SetActive(false);

        Extra = SheepShow;
    }

    /// <summary>
    /// A map of `count` cards in three layers: 6 at the bottom (z 0), 4 above (z -0.2), the rest on
    /// top (z -0.4); each card 2x2, so an upper card hides a corner of those beneath.
    /// </summary>
    static GameObject Map(string name, int count)
    {
        var places = new List<Vector3>();
        foreach (float y in new[] { 2.9f, 5.1f })
            foreach (float x in new[] { -2.2f, 0f, 2.2f }) places.Add(new Vector3(x, y, 0));
        foreach (float y in new[] { 2.9f, 5.1f })
            foreach (float x in new[] { -1.1f, 1.1f }) places.Add(new Vector3(x, y, -0.2f));
        for (int i = 0; places.Count < count; i++)
            places.Add(new Vector3(i % 2 == 0 ? -1.1f : 1.1f, 4 + 2.2f * (i / 2), -0.4f - 0.2f * (i / 2)));

        GameObject root = Build.Obj(name);
        Build.Add<SheepMapController>(root);
        for (int i = 0; i < count; i++)
        {
            GameObject card = Build.Obj("Card" + i, root.transform, places[i]);
            card.tag = "Sheep";
            Build.Add<BoxCollider>(card).size = new Vector3(2, 2, 0.1f);
            var c = Build.Add<SheepCardController>(card);
            c.img = Build.Obj("img", card.transform);
            Build.Add<SpriteRenderer>(c.img);
            c.mask = Build.Obj("mask", card.transform);
            Build.Add<SpriteRenderer>(c.mask).color = new Color(0, 0, 0, 0.5f);
        }
        return root;
    }

    /// <summary>A point of the card that no other card hides (a tap there reaches it), else its centre.</summary>
    static Vector3 TapPoint(GameObject card)
    {
        foreach (var d in new[] { new Vector2(0, 0), new Vector2(-0.7f, -0.7f), new Vector2(0.7f, -0.7f), new Vector2(-0.7f, 0.7f),
                     new Vector2(0.7f, 0.7f), new Vector2(-0.7f, 0), new Vector2(0.7f, 0), new Vector2(0, -0.7f), new Vector2(0, 0.7f) })
        {
            Vector3 p = card.transform.position + new Vector3(d.x, d.y, 0);
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(p)), out RaycastHit hit)
                && hit.collider.gameObject == card) return p;
        }
        return card.transform.position;
    }

    /// <summary>The board's cards (top layer first) with their screen points, and the tray.</summary>
    static string SheepShow()
    {
        var map = SheepMapController.Instance;
        if (!SheepManager.Instance || !map || Camera.main == null) return "";
        var o = new System.Text.StringBuilder();
        var cards = Enumerable.Range(0, map.transform.childCount).Select(i => map.transform.GetChild(i).gameObject)
            .Where(g => g.activeInHierarchy).OrderBy(g => g.transform.position.z).ToList();
        o.AppendLine($"board: {cards.Count} cards" + (map.canClick ? "" : " (redealing, locked)"));
        foreach (var g in cards)
        {
            var c = g.GetComponent<SheepCardController>();
            Vector3 s = Camera.main.WorldToScreenPoint(TapPoint(g));
            Sprite kind = c.img.GetComponent<SpriteRenderer>().sprite;
            o.AppendLine($"card {g.name} {(!c.img.activeInHierarchy ? "(spinning)" : kind ? kind.name : "?")} at screen ({s.x:0}, {s.y:0})"
                + (c.mask.activeInHierarchy ? " covered" : ""));
        }
        var slots = Engine.SceneObjects.Select(g => g.GetComponent<SheepChoosedCard>()).First(t => t != null).cardList
            .Where(g => g.activeInHierarchy).Select(g => g.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite).ToList();
        o.AppendLine("tray: " + string.Join(", ", slots.Select(k => k ? k.name : "?")) + $" ({slots.Count}/7)");
        return o.ToString();
    }
}

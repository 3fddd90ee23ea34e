using UnityEngine;

public static partial class Scenes
{
    /// <summary>The lane field: five rows in the XY plane (row i from y = 2i to 2i + 2), plants on the
    /// left, zombies on the right, a card bar "SV" with the Start button. No waves and no plant
    /// placement: the files have neither.</summary>
    static void PVZ()
    {
        MenuController mc = Common("PVZ", "");
        mc.主摄像机 = Build.Camera("Main Camera", "MainCamera", new Vector3(0, 5, -10), Vector3.zero, 6);

        var grid = Build.Add<GridManager>(Build.Obj("GridManager"));
        grid.GridRow = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i <= 5; i++) grid.GridRow.Add(Build.Obj("Row" + i, grid.transform, new Vector3(-10, 2 * i, 0)));

        Build.Obj("SunList");
        Transform role = Build.Obj("Role").transform;
        Build.Add<FacingCamera>(role.gameObject);
        Build.Obj("Others");

        PVZGameManager pvz = Build.Add<PVZGameManager>(Build.Obj("PVZGameManager"));
        Transform sv = Build.Panel("SV", null, 960, 1010, 1920, 140).transform;
        Build.Button("Start", sv, 1780, 1010, pvz.StartGame);

        // Row centres are y = 1, 3, 5, 7, 9; row 4 has a zombie and no plant.
        Vector3 At(float x, int row) => new Vector3(x, 2 * row + 1, 0);
        Build.Place("Prefabs/向日葵", role, At(-9, 0));
        Build.Place("Prefabs/火焰豌豆射手", role, At(-7, 0));
        Build.Place("Prefabs/坚果墙", role, At(-3, 0));
        Build.Place("Prefabs/寒冰射手", role, At(-7, 1));
        Build.Place("Prefabs/豌豆射手", role, At(-7, 2));
        Build.Place("Prefabs/土豆雷", role, At(-4, 2));
        Build.Place("Prefabs/西瓜投手", role, At(-7, 3));
        Build.Place("Prefabs/普通僵尸", role, At(4, 0));
        Build.Place("Prefabs/路障僵尸", role, At(4, 1));
        Build.Place("Prefabs/铁桶僵尸", role, At(4, 2));
        Build.Place("Prefabs/橄榄球僵尸普通", role, At(6, 3));
        Build.Place("Prefabs/普通僵尸", role, At(6, 4));
        Extra = PVZShow;
    }

    /// <summary>The suns under "SunList" and the zombie parts under "Others", with their screen points.</summary>
    static string PVZShow()
    {
        var o = new System.Text.StringBuilder();
        foreach (string list in new[] { "SunList", "Others" })
            for (int i = 0; i < GameObject.Find(list).transform.childCount; i++)
            {
                Transform t = GameObject.Find(list).transform.GetChild(i);
                if (t.gameObject.activeSelf && (t.GetComponent<Sun>() != null || t.GetComponent<Drop>() != null))
                {
                    Vector3 s = Camera.main.WorldToScreenPoint(t.position);
                    o.AppendLine($"{(list == "SunList" ? "sun" : "part")} {t.name} at screen ({s.x:0}, {s.y:0})");
                }
            }
        return o.ToString();
    }
}

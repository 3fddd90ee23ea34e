using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The All-Star field: a ground seen from above at 45 degrees (x left to right, z bottom to
    /// top), red on the left half and blue on the right. Choices: `level N` (a designed level), `ACT` or `RTS`.
    /// </summary>
    static void AllStar()
    {
        var conf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        int at = Array.IndexOf(Choices, "level");
        conf.ASGameMode = at >= 0 ? "Level" : "SandBox";
        if (at >= 0) conf.currASLevel = Resources.Load<AllStarLevel>("Level/AllStar/Level" + Choices[at + 1]);
        string mode2 = Array.Exists(Choices, c => c == "ACT") ? "ACT" : Array.Exists(Choices, c => c == "RTS") ? "RTS" : "原始";

        MenuController menu = Common("全战", mode2);
        menu.主摄像机 = Build.Camera("Main Camera", "MainCamera", new Vector3(0, 20, -20), new Vector3(45, 0, 0), 10);
        menu.旋转摄像机 = Build.Obj("RoateCamera");
        Build.Ground("Ground", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 40));
        Build.Add<FacingCamera>(Build.Obj("Role"));
        Build.Obj("Others");

        // Made before the UI that its Awake finds, and before the card list, whose Awake reads it.
        var gm = Build.Add<AllStarGameManager>(Build.Obj("AllStarGameManager"));
        Transform ui = Build.UI("Canvas", null, 960, 540, 0, 0).transform;
        menu.tipsText = Build.Text("Tips", ui, 960, 700);
        string[] counters = { "红队人数", "红队价格", "红队最大人数", "红队最大价格", "蓝队人数", "蓝队价格", "蓝队最大人数", "蓝队最大价格" };
        for (int i = 0; i < counters.Length; i++) Build.Text(counters[i], ui, i < 4 ? 150 + i * 120 : 1330 + (i - 4) * 120, 1040);
        Build.Button("StartGame", ui, 960, 1000, gm.StartGame);
        Build.Button("删除按钮", ui, 1500, 900, gm.DeleteRoleObj);
        Build.Button("控制按钮", ui, 1650, 900, gm.ControlRoleObj);
        Build.Button("控制按钮2", ui, 1800, 900, gm.ControlRoleObj2);
        Build.Toggle("JoySVController", ui, 1800, 780, on => { });
        var bili = Build.Add<OnlineBili>(Build.Obj("OnlineBili"));
        bili.RoomID = 1;
        Build.Toggle("ConnectBili", ui, 1800, 680, on => bili.SetConnect());
        gm.dpn = Build.Dropdown("等级选择", ui, 330, 900, gm.Drop_select, "1级", "2级", "3级");
        gm.joystick = Build.Add<Joystick>(Build.Obj("Joystick", ui));
        gm.技能按钮列表 = new List<GameObject>();
        for (int i = 0; i < 6; i++)
        {
            int skill = i + 1;
            GameObject b = Build.Button("技能" + skill, ui, 1300 + i * 100, 250, () => gm.释放技能(skill)).gameObject;
            Build.Text("名称", b.transform, 1300 + i * 100, 250);
            Build.Panel("锁", b.transform, 1300 + i * 100, 250, 0, 0);
            Build.Text("冷却", b.transform, 1300 + i * 100, 230);
            gm.技能按钮列表.Add(b);
            b.SetActive(false);
        }

        // The level editor: its button, and the panel with the name and limit fields, Save, Load, Delete.
        GameObject panel = Build.Panel("关卡编辑界面", ui, 960, 540, 600, 500).gameObject;
        gm.关卡编辑界面 = panel;
        gm.关卡管理按钮 = Build.Button("关卡管理", ui, 150, 900, () => gm.OpenUI(panel)).gameObject;
        gm.LevelName = Build.Text("LevelName", panel.transform, 960, 700);
        gm.MaxPrice = Build.Text("MaxPrice", panel.transform, 960, 640);
        gm.MaxRoleNum = Build.Text("MaxRoleNum", panel.transform, 960, 580);
        gm.DD = Build.Dropdown("DD", panel.transform, 960, 500, n => gm.ChooseLevel());
        Build.Button("Save", panel.transform, 800, 400, gm.SaveLevel);
        Build.Button("Load", panel.transform, 960, 400, gm.LoadLevel);
        Build.Button("Delete", panel.transform, 1120, 400, gm.DeleteLevel);
        Build.Button("Close", panel.transform, 1200, 750, () => gm.CloseUI(panel));
        panel.SetActive(false);

        // The skill popup (child 0, shown on a long press) and the card list.
        GameObject skillCard = Build.Obj("SkillCard", ui);
        var scc = Build.Add<SkillCardController>(skillCard);
        scc.skillInfoCard = Resources.Load<GameObject>("UI/SkillInfo");
        Build.UI("Popup", skillCard.transform, 0, 0, 0, 0).SetActive(false);
        GameObject sv = Build.Obj("Sv", ui);
        GameObject content = Build.UI("SvContent", sv.transform, 80, 80, 0, 0);
        Build.Add<HorizontalLayoutGroup>(content);
        var list = Build.Add<ScrollView>(sv);
        list.SvContent = content;
        list.Card = Resources.Load<GameObject>("UI/Card");
        gm.Sv = sv;
    }
}

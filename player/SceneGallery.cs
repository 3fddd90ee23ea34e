using UnityEngine;

public static partial class Scenes
{
    /// <summary>The gallery: a few units standing in a line under "Role". The files hold only their
    /// start-up (图鉴初始化: UI bar hidden, no gravity); nothing else runs for them.</summary>
    static void Gallery()
    {
        MenuController mc = Common("图鉴", "");
        mc.主摄像机 = Build.Camera("Main Camera", "MainCamera", new Vector3(0, 1, -10), Vector3.zero, 5);
        Transform role = Build.Obj("Role").transform;
        string[] units = { "Kid", "华强", "豌豆射手", "向日葵", "普通僵尸", "铁桶僵尸" };
        for (int i = 0; i < units.Length; i++)
            Build.Place("Prefabs/" + units[i], role, new Vector3(-7 + 2.8f * i, 0, 0));
        Extra = GalleryShow;
    }

    /// <summary>Whether each unit's UI bar (its child 1) shows.</summary>
    static string GalleryShow()
    {
        var o = new System.Text.StringBuilder();
        Transform role = GameObject.Find("Role").transform;
        for (int i = 0; i < role.childCount; i++)
            o.AppendLine($"{role.GetChild(i).name}: bar {(role.GetChild(i).GetChild(1).gameObject.activeSelf ? "shown" : "hidden")}");
        return o.ToString();
    }
}

/*
 * Tests custom AllStar levels that are saved, listed, loaded and deleted through keys in one ES3
 * file, plus a designed level with price and count limits and a one-time reward. Placement goes
 * through the card click and a tap at a screen point projected from the world. The level panel
 * fields are filled with type commands before Save, Load or Delete. Restarts use Play.Load with
 * keepSave, so the save folder and ES3 file outlive the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Custom levels saved, loaded and deleted through ES3, and designed levels with rewards.</summary>
public class LevelTests
{
    /// <summary>
    /// Each saved level is a key named after the level inside this one file.
    /// </summary>
    const string SaveFile = "Game/AllStar/PlayerLevelSave.es3";
    /// <summary>
    /// Both getters read the singletons on every access, so after Play.Load they return the new
    /// scene's instances.
    /// </summary>
    static AllStarGameManager Gm => AllStarGameManager.Instance;
    static PlayerConf Save => MenuController.Instance.playerconf;

    static MainController[] Units(string team) => Engine.SceneObjects.Select(g => g.GetComponent<MainController>())
        .Where(u => u != null && u.tag == team).ToArray();

    /// <summary>
    /// The level list is read from the option texts of the dropdown.
    /// </summary>
    static string[] Listed() => Gm.DD.options.Select(o => o.text).ToArray();

    /// <summary>Chooses the card, then taps the ground at a world point (x, z).</summary>
    static void Place(string role, float x, float z)
    {
        Play.Do("click " + role);
        Tap(new Vector3(x, 0, z));
    }

    static void Tap(Vector3 world)
    {
        Vector3 s = Camera.main.WorldToScreenPoint(world);
        Play.Do($"tap {s.x} {s.y}");
    }

    static void Fill(string name, string price, string count)
    {
        Play.Do("type LevelName " + name);
        Play.Do("type MaxPrice " + price);
        Play.Do("type MaxRoleNum " + count);
    }

    [Fact]
    public void ASavedLevelIsListedAfterARestartLoadsItsBlueUnitsAndDeletes()
    {
        Play.Scene("AllStar");
        Place("土匪", 5, 0);
        Place("沙兵", 7, 3);
        Place("手枪兵", -5, 0);   // red units are not saved
        Play.Do("click 关卡管理");
        Fill("我的关", "300", "3");
        Play.Do("click Save");
        // The key is the typed level name.
        Assert.True(ES3.KeyExists("我的关", SaveFile));
        Assert.Equal(new[] { "我的关" }, Listed());

        Play.Load("AllStar", true);   // a restart with the same save folder
        Assert.Equal(new[] { "我的关" }, Listed());
        // These units are on the field before Load; the red-count check after Load shows that
        // loading removes them.
        Place("锤兵", -3, 2);
        Place("手枪兵", -6, -2);
        Play.Do("click 关卡管理");
        Play.Do("click Load");
        // One short step lets the loaded units appear.
        Play.Do("run 0.1");
        Assert.Empty(Units("红队"));
        var blue = Units("蓝队").OrderBy(u => u.transform.position.x).ToArray();
        // Loaded units are prefab instances and carry the (Clone) suffix; sorting by x puts 土匪 at
        // 5 before 沙兵 at 7.
        Assert.Equal(new[] { "土匪(Clone)", "沙兵(Clone)" }, blue.Select(u => u.name));
        // The last argument is the decimal precision of the comparison.
        Assert.Equal(5, blue[0].transform.position.x, 1);
        Assert.Equal(3, blue[1].transform.position.z, 1);
        // Loading also restores the level's limits from its saved MaxPrice and MaxRoleNum.
        Assert.Contains("text 红队最大价格: 300", Play.Do("show"));
        Assert.Contains("text 红队最大人数: 3", Play.Do("show"));

        Play.Do("click 关卡管理");
        Play.Do("click Delete");
        Assert.Empty(Listed());
        Assert.False(ES3.KeyExists("我的关", SaveFile));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ALevelSavedWithNoBlueUnitsKeepsItsOwnNameAndLimits()
    {
        Play.Scene("AllStar");
        Place("土匪", 5, 0);
        Play.Do("click 关卡管理");
        Fill("甲", "300", "3");
        Play.Do("click Save");
        // In delete mode, a tap on a unit removes it, and the step lets the removal finish before
        // the second save.
        Play.Do("click 删除按钮");
        Tap(Units("蓝队")[0].transform.position);
        Play.Do("run 0.1");
        Play.Do("click 关卡管理");
        Fill("乙", "200", "2");
        Play.Do("click Save");
        // Levels are listed in the order they were saved.
        Assert.Equal(new[] { "甲", "乙" }, Listed());
        Assert.Single(ES3.Load<AllStarLevel>("甲", SaveFile).RoleNameList);
        AllStarLevel empty = ES3.Load<AllStarLevel>("乙", SaveFile);
        // A level saved with an empty field still keeps its own name and limits, and an empty
        // RoleNameList.
        Assert.Equal((200, 2, 0), (empty.MaxPrice, empty.MaxRoleNum, empty.RoleNameList.Count));
    }

    /// <summary>
    /// Save fails on an empty name; Load and Delete fail with nothing saved, whatever the fields
    /// hold.
    /// </summary>
    [Theory]
    [InlineData("Save", "", "300", "3", "请输入完整信息")]
    [InlineData("Load", "", "", "", "没有存档哦~~")]
    [InlineData("Delete", "", "", "", "没有存档哦~~")]
    public void AnEmptyFieldOrNoSavedLevelShowsATipAndChangesNothing(string button, string name, string price, string count, string tip)
    {
        Play.Scene("AllStar");
        Place("土匪", 5, 0);
        Play.Do("click 关卡管理");
        Fill(name, price, count);
        Play.Do("click " + button);
        Play.Do("run 0.1");
        Assert.Contains("text Tips: " + tip, Play.Do("show"));
        Assert.Empty(Listed());
        // Together with the empty list, this shows that no level was written.
        Assert.False(ES3.KeyExists("我的关", SaveFile));
        Assert.Equal("土匪", Assert.Single(Units("蓝队")).name);   // the field is untouched
    }

    [Fact]
    public void ADesignedLevelIsWonWithinItsLimitsAndRewardsOnce()
    {
        // The extra choices open the scene at designed level 1.
        Play.Scene("AllStar", "level", "1");
        // Both names have the same length, so the stable OrderBy keeps scene order.
        Assert.Equal(new[] { "土匪(Clone)", "沙兵(Clone)" }, Units("蓝队").Select(u => u.name).OrderBy(n => n.Length));
        string shown = Play.Do("show");
        Assert.Contains("text 红队最大人数: 4", shown);
        Assert.Contains("text 红队最大价格: 500", shown);
        Assert.DoesNotContain("关卡管理", shown);
        // Every card offered in a level is a role the save already owns.
        Assert.All(Engine.SceneObjects.Select(g => g.GetComponent<CardController>()).Where(c => c != null),
            c => Assert.Contains(c.role.roleName, Save.RoleList));

        Place("火枪手", -4, 0);
        Place("步枪兵", -4, 2);
        Place("锤兵", -2, -2);
        Place("火枪手", -4, -3);   // 570 > 500: refused
        Place("土匪", 3, 3);       // blue side: refused in a level
        Assert.Equal(3, Units("红队").Length);
        Assert.Equal(2, Units("蓝队").Length);
        Play.Do("click 删除按钮");
        // Units placed from cards are matched by their plain name.
        Tap(Units("红队").Single(u => u.name == "锤兵").transform.position);
        Assert.Equal(2, Units("红队").Length);
        // Deleting a unit returns its price to the running total.
        Assert.Equal(300, Gm.红队价格);
        Place("锤兵", -2, -2);

        Play.Do("click StartGame");
        Play.Do("run 0.1");
        Play.Do("click 删除按钮");
        Tap(Units("红队")[0].transform.position);
        Place("沙兵", -6, 0);      // after the start: neither deletes nor places
        // The third unit is still there and no fourth was added.
        Assert.Equal(3, Units("红队").Length);

        // The loop is capped at thirty seconds; the extra two seconds give the win handling time
        // to run.
        for (int i = 0; i < 30 && Units("蓝队").Length > 0; i++) Play.Do("run 1");
        Play.Do("run 2");
        Assert.Contains("text Tips: 通关成功", Play.Do("show"));
        // A fresh save starts with 1000 money, as the store tests check, so the reward is 200.
        Assert.Equal(1200, Save.Money);
        Assert.Contains("奥丽莎", Save.RoleList);
        Assert.Contains(2, Save.ASLevelList);
        Assert.Contains(1, Save.ASCompleteLevelList);

        Play.Load("AllStar", true, "level", "1");   // a restart: the save holds the rewards
        Assert.Equal(1200, Save.Money);
        Assert.Contains("card 奥丽莎", Play.Do("show"));
        Assert.Contains(2, Save.ASLevelList);

        Place("火枪手", -4, 0);                    // won again: no second reward
        Place("步枪兵", -4, 2);
        Place("锤兵", -2, -2);
        Play.Do("click StartGame");
        for (int i = 0; i < 30 && Units("蓝队").Length > 0; i++) Play.Do("run 1");
        Play.Do("run 2");
        Assert.Contains("text Tips: 通关成功", Play.Do("show"));
        // Money is unchanged because 1 is already in ASCompleteLevelList.
        Assert.Equal(1200, Save.Money);
        Assert.Empty(Engine.Errors);
    }
}

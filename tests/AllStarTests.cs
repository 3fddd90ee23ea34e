/*
 * Tests of the AllStar scene that drive it through Play.Do text commands (click, tap, run, pick,
 * down, up, stick, show) and then read the scene's components through Engine.SceneObjects and
 * AllStarGameManager.Instance. The first tests play as a user would: placing cards, changing
 * level, deleting, long-pressing and taking control. The later tests reach into MainController's
 * non-public combat methods and fields by reflection, with chosen health, armour and dodge values,
 * so each damage or heal rule can be checked by exact arithmetic. Most tests end by asserting that
 * Engine.Errors stayed empty.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The All-Star sandbox: placing, deleting, controlling and the battle itself.</summary>
public class AllStarTests
{
    /// <summary>
    /// Read on every use, so after Play.Scene it gives whatever instance the manager holds then.
    /// </summary>
    static AllStarGameManager Gm => AllStarGameManager.Instance;

    /// <summary>
    /// A null team returns every unit; otherwise the team name is matched against the unit's tag.
    /// The order is that of Engine.SceneObjects, which the tests rely on when they take Units()[0]
    /// or index the array.
    /// </summary>
    static MainController[] Units(string team = null) => Engine.SceneObjects
        .Select(g => g.GetComponent<MainController>()).Where(u => u != null && (team == null || u.tag == team)).ToArray();

    /// <summary>The screen point that `show` gives for the team's unit.</summary>
    static string Screen(MainController u)
    {
        // Parses a line such as "unit 手枪兵 [红队] ... at screen (500, 540)" into "500 540", ready for
        // a tap. Without a match both groups are empty and a single space comes back.
        Match m = Regex.Match(Play.Do("show"), $@"unit {u.name} \[{u.tag}\] .* at screen \((-?\d+), (-?\d+)\)");
        return $"{m.Groups[1].Value} {m.Groups[2].Value}";
    }

    /// <summary>
    /// The click chooses the card and the tap drops that unit on the field; in these tests an x of
    /// 500 lands on 红队 and 1400 on 蓝队, as the team assertions show.
    /// </summary>
    static void Place(string unit, string where)
    {
        Play.Do("click " + unit);
        Play.Do("tap " + where);
    }

    /// <summary>
    /// Finds the method by name alone, so an overloaded name would throw an ambiguity error. An
    /// exception thrown inside arrives wrapped in a TargetInvocationException.
    /// </summary>
    static void Call(object on, string method, params object[] args) => on.GetType()
        .GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(on, args);

    [Fact]
    public void TwoPlacedTeamsFightUntilOneIsGone()
    {
        Play.Scene("AllStar");
        Place("手枪兵", "500 540");
        Place("土匪", "1400 540");
        Play.Do("click StartGame");
        // At most 60 steps of one second each, stopping as soon as either team has no units left.
        for (int i = 0; i < 60 && Units("红队").Length > 0 && Units("蓝队").Length > 0; i++) Play.Do("run 1");
        Assert.True(Units("红队").Length == 0 || Units("蓝队").Length == 0);
        // Both teams may be wiped out, so at most one survivor remains.
        Assert.True(Units().Length <= 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TapsPlaceOnTheSideTappedWithinTheLimits()
    {
        Play.Scene("AllStar");
        Play.Do("tap 500 540");
        Assert.Empty(Units());                       // no card chosen
        Place("手枪兵", "500 540");
        Place("手枪兵", "1400 540");
        // This point lies over a UI element, so the tap must not place a third unit.
        Play.Do("tap 960 1000");                     // on the Start button: UI, not the field
        Assert.Single(Units("红队"));
        Assert.Single(Units("蓝队"));
        // One unit each, so the red total and the blue label both equal one unit's price.
        int price = Units()[0].role.价格;
        Assert.Equal(price, Gm.红队价格);
        Assert.Equal(price.ToString(), GameObject.Find("蓝队价格").GetComponent<Text>().text);
        Gm.红队最大人数 = 1;                            // headcount limit reached
        Play.Do("tap 400 300");
        Gm.红队最大人数 = 50;
        // With a price of 10 and a red total of 10, the limit becomes 19, so another unit costing
        // 20 in all is refused.
        Gm.红队最大价格 = Gm.红队价格 + price - 1;       // cost limit one short
        Play.Do("tap 400 300");
        Assert.Single(Units("红队"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelDropdownRebuildsTheCardsAndClearsTheChoice()
    {
        Play.Scene("AllStar");
        Play.Do("click 手枪兵");
        // Option index 1 is expected to give level 2 on every rebuilt card, and the choice is
        // cleared.
        Play.Do("pick 等级选择 1");
        // Gives the scene a short frame so its updates apply the change.
        Play.Do("run 0.1");
        Assert.Equal("", Gm.选中角色名称);
        var cards = Engine.SceneObjects.Select(g => g.GetComponent<CardController>()).Where(c => c != null).ToList();
        Assert.NotEmpty(cards);
        Assert.All(cards, c => Assert.Equal(2, c.role_level));
        Place("手枪兵", "500 540");
        Play.Do("run 0.1");
        Assert.Equal(2, Units()[0].role_level);
        // A level 2 unit starts at the level 2 initial health.
        Assert.Equal(Units()[0].role.role_health_init_2, Units()[0].role_health_current);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DeleteRemovesTheTappedUnitAndRefundsIt()
    {
        Play.Scene("AllStar");
        Place("手枪兵", "500 540");
        Play.Do("click 删除按钮");
        // Delete mode is shown by the button turning green.
        Assert.Equal(Color.green, GameObject.Find("删除按钮").GetComponent<Image>().color);
        Play.Do("tap " + Screen(Units()[0]));
        Play.Do("run 0.1");
        Assert.Empty(Units());
        // Removing the only unit refunds its price, bringing the red total back to 0.
        Assert.Equal(0, Gm.红队价格);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LongPressShowsTheSkillLinesOfTheLevel()
    {
        Play.Scene("AllStar");
        GameObject card = Program.Find("手枪兵");
        RoleAbility role = card.GetComponent<CardController>().role;
        Play.Do("down 手枪兵");
        // The press is held long enough for the skill popup to open.
        Play.Do("run 0.7");
        Transform popup = GameObject.Find("SkillCard").transform.GetChild(0);
        Assert.True(popup.gameObject.activeSelf);
        // The popup's rows are read from last to first, and each row's first child holds one skill
        // line.
        Assert.Equal(role.role_skill_info_1, Enumerable.Range(0, popup.childCount).Reverse()
            .Select(i => popup.GetChild(i).GetChild(0).GetComponent<Text>().text));
        Play.Do("up 手枪兵");
        Assert.False(popup.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ControlledUnitMovesWithTheStickAndShowsItsSkills()
    {
        Play.Scene("AllStar");
        Place("手枪兵", "500 540");
        Place("土匪", "1700 700");
        MainController mine = Units("红队")[0];
        Play.Do("click 控制按钮");
        // In control mode, tapping the unit's screen point makes it the controlled role.
        Play.Do("tap " + Screen(mine));
        Assert.Same(mine.gameObject, Gm.ControllRole1);
        Play.Do("click StartGame");
        Play.Do("run 0.2");
        GameObject button = Gm.技能按钮列表[0];
        Assert.True(button.activeSelf);
        Assert.Equal(mine.role_skill_name[0], button.transform.GetChild(0).GetComponent<Text>().text);
        float x = mine.transform.position.x;
        // Pushing the stick down should move the unit toward negative z while x drifts by less
        // than half a unit.
        Play.Do("stick 0 -1");
        Play.Do("run 1");
        Assert.True(mine.transform.position.z < -1f, "the stick moves the unit");
        Assert.True(mine.transform.position.x - x < 0.5f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SupportUnitBuffsTheAttackOfItsAllies()
    {
        Play.Scene("AllStar");
        Place("能量之标", "500 540");
        Place("手枪兵", "560 700");
        Place("手枪兵", "1400 540");
        MainController ally = Units("红队").First(u => u.name == "手枪兵");
        MainController support = Units("红队").First(u => u.name == "能量之标");
        float start = support.transform.position.z;
        Play.Do("click StartGame");
        Play.Do("run 1.5");
        // After 1.5 seconds of battle, the ally's attack must be raised above its initial value.
        Assert.True(ally.role_attack_current[0] > ally.role_attack_init[0], "the attack buff counts");
        Assert.True(support.transform.position.z > start, "the support walks to its ally, not the enemy");
    }

    [Fact]
    public void SkeletonRevivesWithItsFullHealth()
    {
        Play.Scene("AllStar");
        Place("骷髅勇士", "500 540");
        Play.Do("run 0.1");
        MainController skeleton = Units()[0];
        skeleton.role_health_current = 0;
        // Calls the private revive method directly after the unit's health has been set to 0.
        skeleton.GetType().GetMethod("复活", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(skeleton, null);
        Assert.Equal(skeleton.role_health_init, skeleton.role_health_current);
    }

    [Fact]
    public void ArmourTakesTheHitFirstAndAMissedRollDoesNoDamage()
    {
        Play.Scene("AllStar");
        Place("手枪兵", "900 540");
        Place("锤兵", "1000 540");
        Play.Do("run 0.1");
        MainController attacker = Units("红队")[0], target = Units("蓝队")[0];
        MethodInfo hit = typeof(MainController).GetMethod("单体普通攻击", BindingFlags.Instance | BindingFlags.NonPublic);
        float health = target.role_health_current, armour = target.role_armor_current;
        Assert.True(target.role_has_armor && armour > 0);
        // With armour 4, a hit of 9 empties the armour, and the 5 left over is lost rather than
        // taken from health.
        hit.Invoke(attacker, new object[] { target.gameObject, armour + 5, 5f, 0f });
        Assert.Equal(0, target.role_armor_current);
        Assert.Equal(health, target.role_health_current);   // the rest does not spill into health
        // The armour is now 0, so a hit of 3 goes wholly to health.
        hit.Invoke(attacker, new object[] { target.gameObject, 3f, 5f, 0f });
        Assert.Equal(health - 3, target.role_health_current);
        // After this the third hit must leave health where it was, at health minus 3.
        target.role_miss_current = 0;                        // never hit
        hit.Invoke(attacker, new object[] { target.gameObject, 3f, 5f, 0f });
        Assert.Equal(health - 3, target.role_health_current);
    }

    [Fact]
    public void AnAreaAttackGoesOnPastADodgeAndAnInvulnerableTargetAndCreditsEachKill()
    {
        Play.Scene("AllStar");
        Place("铁傀儡", "700 540");
        foreach (string at in new[] { "1100 540", "1150 620", "1100 460", "1200 540" }) Place("手枪兵", at);
        Play.Do("run 0.1");
        MainController golem = Units("红队")[0];
        MainController[] blue = Units("蓝队");
        // blue[0] dodges, blue[1] is made invulnerable through the private field, blue[2] dies
        // from the 5 damage, and blue[3] simply loses 5; the area attack must reach all of them
        // despite the first two.
        blue[0].role_miss_current = 0;                                    // dodges
        typeof(MainController).GetField("无敌状态", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(blue[1], true);
        blue[2].role_health_current = 1;
        float health = blue[3].role_health_current;
        Call(golem, "普通AOE攻击", blue[0].gameObject, blue.Select(u => u.gameObject).ToArray(), 5f, 20f, true, 0f);
        Assert.Equal(blue[1].role_health_init, blue[1].role_health_current);
        Assert.Equal(0, blue[2].role_health_current);
        // The kill is credited to the golem on the unit that fell.
        Assert.Same(golem.gameObject, blue[2].击杀者);                   // the kill is the one that fell
        Assert.Equal(health - 5, blue[3].role_health_current);
    }

    [Fact]
    public void AGroupHealPassesOverADeadAllyAndHealsTheRest()
    {
        Play.Scene("AllStar");
        foreach (string at in new[] { "500 540", "550 620", "600 460" }) Place("手枪兵", at);
        MainController[] red = Units("红队");
        // red[1] is dead and red[2] is 10 below full, so a heal of 5 must leave red[2] at init
        // minus 5 while red[1] stays at 0.
        red[1].role_health_current = 0;
        red[2].role_health_current -= 10;
        Play.Do("run 0.1");
        Call(red[0], "恢复周围所有队友血量", red[0].gameObject, red.Select(u => u.gameObject).ToArray(), 20f, 5f);
        Assert.Equal(0, red[1].role_health_current);                     // dead: not healed back
        Assert.Equal(red[2].role_health_init - 5, red[2].role_health_current);
    }

    [Fact]
    public void AnAreaShotDamagesEachTargetByItsOwnArmour()
    {
        Play.Scene("AllStar");
        Place("手枪兵", "600 540");
        Place("锤兵", "1100 540");
        Place("手枪兵", "1150 600");
        Play.Do("run 0.1");
        MainController shooter = Units("红队")[0], armoured = Units("蓝队").First(u => u.name == "锤兵"), plain = Units("蓝队").First(u => u.name == "手枪兵");
        // The armoured target has only 1 armour, so a blast of 6 takes it to 0, while the plain
        // target loses all 6 from health.
        armoured.role_armor_current = 1;
        float health = plain.role_health_current;
        Call(shooter, "爆炸子弹攻击", Resources.Load<GameObject>("Bullet/爆炸子弹"), armoured.gameObject, 6f, 30f, 0f, shooter.gameObject, 10f,
            new[] { armoured.gameObject, plain.gameObject });
        Play.Do("run 2");
        Assert.Equal(0, armoured.role_armor_current);
        Assert.Equal(health - 6, plain.role_health_current);
    }

    [Fact]
    public void AStraightShotPassesThroughAnEnemyThatIsNotItsTarget()
    {
        Play.Scene("AllStar");
        Place("手枪兵", "500 540");
        Place("手枪兵", "1100 540");
        Place("锤兵", "1600 540");
        Play.Do("run 0.1");
        MainController shooter = Units("红队")[0], target = Units("蓝队").First(u => u.name == "锤兵");
        float armour = target.role_armor_current;
        Call(shooter, "普通子弹攻击", Resources.Load<GameObject>("Bullet/普通子弹"), target.gameObject, 2f, 10f, 0f, shooter.gameObject);
        // After 1.5 seconds the bullet has passed the blue unit at 1100 without touching the
        // target's armour; one second later the target loses 2 armour.
        Play.Do("run 1.5");                                               // through the nearer enemy
        Assert.Equal(armour, target.role_armor_current);
        Play.Do("run 1");
        Assert.Equal(armour - 2, target.role_armor_current);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheLeaderSacrificesNobodyWhenOneOfTheFourIsAlreadyDead()
    {
        Play.Scene("AllStar");
        Place("黑人抬馆_领队", "500 540");
        foreach (string at in new[] { "550 620", "600 460", "450 620", "450 460" }) Place("黑人抬馆_队员", at);
        Play.Do("run 0.1");
        var leader = (黑人抬馆_领队)Units().First(u => u is 黑人抬馆_领队);
        // The leader's member array is set directly, and the first member is marked dead before
        // skill 3 runs.
        leader.黑人抬馆_队员_数组 = Units().Where(u => u.name == "黑人抬馆_队员").Select(u => u.gameObject).ToArray();
        leader.黑人抬馆_队员_数组[0].GetComponent<MainController>().isDead = true;
        leader.技能3攻击();
        Assert.All(leader.黑人抬馆_队员_数组.Skip(1), m => Assert.False(m.GetComponent<MainController>().isDead));
        // No combined unit may appear, and the three living members stay alive.
        Assert.DoesNotContain(Units(), u => u.name == "黑人抬馆_多人");
    }

    [Fact]
    public void TheDeathAnimationEventReachesTheUnit()
    {
        Play.Scene("AllStar");
        Place("骷髅勇士", "500 540");
        Play.Do("run 0.1");
        // Raises the death animation event on the Skill of the model's grandchild; the test only
        // checks that no error was logged.
        Call(Units()[0].transform.GetChild(0).GetChild(0).GetComponent<Skill>(), "触发亡语");
        Assert.Empty(Engine.Errors);
    }
}

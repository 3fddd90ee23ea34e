using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Lane mode: plants and zombies of the PVZ scene, rows 2 units high from y = 0.</summary>
public class PVZTests
{
    static List<MainController> Units() => Engine.SceneObjects.Where(g => g.activeInHierarchy)
        .Select(g => g.GetComponent<MainController>()).Where(u => u != null).ToList();

    static MainController Unit(string name, int row) =>
        Units().FirstOrDefault(u => u.name == name && (int)(u.transform.position.y / 2) == row);

    /// <summary>The scene with only the named units left (the first of each name), each moved to (x, y).</summary>
    static MainController[] Only(params (string name, float x, float y)[] keep)
    {
        Play.Scene("PVZ");
        var kept = keep.Select(k => Units().First(u => u.name == k.name)).ToArray();
        foreach (var u in Units().Except(kept)) Object.Destroy(u.gameObject);
        for (int i = 0; i < keep.Length; i++) kept[i].transform.position = new Vector3(keep[i].x, keep[i].y, 0);
        return kept;
    }

    static int Count(string list, System.Type type)
    {
        Transform t = GameObject.Find(list).transform;
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf && t.GetChild(i).gameObject.GetComponent(type) != null);
    }

    static bool Has(MainController u, string effect)
    {
        Transform holder = u.transform.GetChild(0).GetChild(1);
        return Enumerable.Range(0, holder.childCount).Any(i => holder.GetChild(i).name == effect);
    }

    [Fact]
    public void AfterStartAPlantKillsTheZombieInItsRowAndTheZombieInAnEmptyRowIsNotShot()
    {
        Play.Scene("PVZ");
        var zombie = Unit("普通僵尸", 0);
        var loner = Unit("普通僵尸", 4);
        Vector3 start = zombie.transform.position;
        Play.Do("run 2");
        Assert.Equal(start, zombie.transform.position);   // nothing acts before Start
        Assert.Contains("[1] Start button", Play.Do("show"));

        Play.Do("click Start");
        Assert.False(GameObject.Find("SV"));               // the bar is hidden
        Play.Do("run 30");
        Assert.False(zombie);                              // killed and removed
        Assert.Contains("普通僵尸", Unit("火焰豌豆射手", 0).killDic);
        Assert.True(loner);
        Assert.Equal(30, loner.role_health_current);       // walked past the other rows' plants unhurt
        Assert.True(loner.transform.position.x < -8);
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(1.99f, 0)]
    [InlineData(2f, 1)]      // a marker starts the row above it
    [InlineData(5f, 2)]
    [InlineData(10f, 4)]     // the top marker belongs to the last row
    public void AUnitsRowIsTheBandOfMarkersItStandsIn(float y, int row)
    {
        var z = Only(("普通僵尸", 6, y))[0];
        Play.Do("click Start");
        Play.Do("run 0.1");
        Assert.Equal(row, z.所在行);
    }

    [Theory]
    [InlineData(-2f, 5f, true)]     // same row, ahead
    [InlineData(3f, 5f, false)]     // same row, beyond its range of 8
    [InlineData(-2f, 3f, false)]    // the row below
    [InlineData(-9f, 5f, false)]    // same row, behind the plant
    public void APlantShootsOnlyAZombieAheadInItsOwnRow(float x, float y, bool hit)
    {
        var units = Only(("豌豆射手", -7, 5), ("普通僵尸", x, y));
        Play.Do("click Start");
        Play.Do("run 3");
        Assert.Equal(hit, units[1].role_health_current < 30);
    }

    [Theory]
    [InlineData(5f, true)]
    [InlineData(3f, false)]
    public void AZombieStopsToEatAPlantInItsRowAndWalksPastOthers(float zombieY, bool eats)
    {
        var units = Only(("坚果墙", -3, 5), ("普通僵尸", 0, zombieY));
        Play.Do("click Start");
        Play.Do("run 10");
        Assert.Equal(eats, units[0].role_health_current < 80);
        Assert.Equal(eats, units[1].transform.position.x > -3);
    }

    [Theory]
    [InlineData("寒冰射手", "冰冻特效")]
    [InlineData("火焰豌豆射手", "火焰特效")]
    public void SpecialPeasFreezeOrBurnTheZombieTheyHit(string shooter, string effect)
    {
        var units = Only((shooter, -7, 5), ("普通僵尸", -1, 5));
        var z = units[1];
        Play.Do("click Start");
        for (int i = 0; i < 200 && !Has(z, effect); i++) Play.Do("run 0.02");
        Assert.True(Has(z, effect));
        Object.Destroy(units[0].gameObject);            // no more shots
        float hp = z.role_health_current;
        Play.Do("run 1.2");
        if (effect == "冰冻特效")
        {
            Assert.Equal(0.25f, z.role_speed_current);   // half of 0.5
            Assert.Equal(3f, z.role_skill_cd_init_max[0]); // twice 1.5
        }
        else Assert.True(z.role_health_current < hp);    // it burns
    }

    [Fact]
    public void ASunflowerMakesASunUnderSunListEachCooldown()
    {
        Only(("向日葵", -9, 1), ("普通僵尸", 6, 9));
        Play.Do("click Start");
        Play.Do("run 4.5");                              // the first after the 4 s cooldown
        Assert.Equal(1, Count("SunList", typeof(Sun)));
        Play.Do("run 4");                                // a sun lasts 5 s
        Assert.Equal(2, Count("SunList", typeof(Sun)));
    }

    [Theory]
    [InlineData("普通僵尸", 2)]        // 头, 手
    [InlineData("路障僵尸", 3)]        // 帽子, 手, 头
    [InlineData("豌豆射手", 0)]
    public void TheDeadDropTheirPartsAndAreRemoved(string name, int parts)
    {
        var u = Only((name, 0, 5), (name.EndsWith("僵尸") ? "豌豆射手" : "普通僵尸", name.EndsWith("僵尸") ? -8 : 8, 9))[0];
        Play.Do("click Start");
        Play.Do("run 0.1");
        u.role_health_current = 0;
        u.role_armor_current = 0;
        Play.Do("run 0.1");
        Assert.Equal(parts, Count("Others", typeof(Drop)));
        Play.Do("run 1");
        Assert.False(u);
        Assert.Empty(Engine.Errors);
    }
}

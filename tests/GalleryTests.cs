/*
 * Loads the Gallery scene and checks that its six units stand idle with their UI bars hidden and
 * gravity off, and that ten seconds of running leave every line of `show` but the first unchanged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The gallery: units shown by 图鉴初始化, and nothing else.</summary>
public class GalleryTests
{
    [Fact]
    public void TheUnitsStandWithTheirBarsHiddenAndRunLeavesThemAsTheyAre()
    {
        Play.Scene("Gallery");
        string before = Play.Do("show");
        var units = Engine.SceneObjects.Select(g => g.GetComponent<MainController>()).Where(u => u != null).ToList();
        Assert.Equal(6, units.Count);
        // Each unit appears in `show` as a line beginning "unit " and ending " idle".
        Assert.Equal(6, before.Split('\n').Count(l => l.StartsWith("unit ") && l.EndsWith(" idle")));
        foreach (var u in units)
        {
            Assert.False(u.transform.GetChild(1).gameObject.activeSelf);   // the UI bar
            // With gravity off, the units hold their height.
            Assert.False(u.GetComponent<Rigidbody>().useGravity);
        }

        // After running, the comparison skips the first line of `show` because it carries the
        // time.
        Play.Do("run 10");
        string after = Play.Do("show");
        Assert.Equal(before.Split('\n').Skip(1), after.Split('\n').Skip(1));   // all but the time line
        Assert.All(units, u => Assert.False(u.transform.GetChild(1).gameObject.activeSelf));
        Assert.Empty(Engine.Errors);
    }
}

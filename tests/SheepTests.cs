/*
 * Tests the tile-matching Sheep scene by parsing the `show` text into board cards and tray kinds
 * and tapping cards at their screen points. The tray checks cover the seven-slot tray, triple
 * removal and a reload when the tray fills. The defence checks cover zombies after the first pick,
 * plants from triples, and a restart when every plant dies. Other tests cover the level dropdown
 * and redealing. Some tests seed SheepManager's lists directly, and they detect a reload when
 * SheepManager.Instance changes to a new object.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Tile matching: the plain level, the defence level, and the board and tray rules.</summary>
public class SheepTests
{
    /// <summary>
    /// One board card as parsed from a line of `show`.
    /// </summary>
    record Card(string Name, string Kind, float X, float Y, bool Covered);

    /// <summary>What `show` shows, with the scene's board and tray lines.</summary>
    static string Show() => Play.Do("show");

    /// <summary>
    /// Captures name, kind, integer screen x and y, and an optional covered flag; a line "card
    /// Card0 K at screen (120, -40) covered" gives Card("Card0", "K", 120, -40, true).
    /// </summary>
    static List<Card> Board() => Regex.Matches(Show(), @"card (\S+) (\S+) at screen \((-?\d+), (-?\d+)\)( covered)?")
        .Select(m => new Card(m.Groups[1].Value, m.Groups[2].Value, float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture),
            float.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture), m.Groups[5].Success)).ToList();

    /// <summary>
    /// The count is one digit out of 7. With no tray line, the group is empty and the split gives
    /// an empty list.
    /// </summary>
    static List<string> Tray() => Regex.Match(Show(), @"tray: (.*) \(\d/7\)").Groups[1].Value
        .Split(", ", System.StringSplitOptions.RemoveEmptyEntries).ToList();

    static void Tap(Card c) => Play.Do($"tap {c.X} {c.Y}");

    /// <summary>
    /// The MainController test uses Unity's object-to-bool conversion, so objects without one are
    /// skipped.
    /// </summary>
    static int Units(string team) => Engine.SceneObjects.Count(g => g.tag == team && g.activeInHierarchy && g.GetComponent<MainController>());

    /// <summary>Taps uncovered cards, those of a kind already in the tray first, until the board is empty.</summary>
    static void ClearBoard()
    {
        // The loop is capped at forty taps, so a stuck board fails the asserts instead of hanging,
        // and each turn reads the board and tray again.
        for (int i = 0; i < 40 && Board().Count > 0; i++)
        {
            List<string> tray = Tray();
            // Preferring the kind with the most copies already in the tray completes triples
            // before the seven slots fill. First throws if no card is uncovered.
            Tap(Board().Where(c => !c.Covered).OrderByDescending(c => tray.Count(k => k == c.Kind)).First());
        }
    }

    /// <summary>
    /// Only active children of the map count as cards still in play.
    /// </summary>
    static IEnumerable<Transform> MapCards() => Enumerable.Range(0, SheepMapController.Instance.transform.childCount)
        .Select(i => SheepMapController.Instance.transform.GetChild(i)).Where(t => t.gameObject.activeInHierarchy);

    static SheepCardController Controller(string card) => SheepMapController.Instance.transform.Find(card).GetComponent<SheepCardController>();

    [Fact]
    public void PlainLevelIsClearedByTakingUncoveredCardsAndShowsTheEndText()
    {
        Play.Scene("Sheep", "0");
        Play.Do("run 0.1");
        Assert.Equal(12, Board().Count);
        // Two of the twelve cards are uncovered at the start.
        Assert.Equal(2, Board().Count(c => !c.Covered));
        Assert.DoesNotContain("EndText", Show());
        ClearBoard();
        Assert.Empty(Board());
        Assert.Empty(Tray());
        Assert.Contains("text EndText: 通关成功", Show());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DefenceLevelSendsZombiesAfterTheFirstPickAndTriplesBringPlantsThatWin()
    {
        Play.Scene("Sheep", "1");
        Play.Do("run 2");
        Assert.Equal((1, 0), (Units("红队"), Units("蓝队")));   // the starting plant, and no zombies before a pick
        Tap(Board().First(c => !c.Covered));
        Play.Do("run 3.1");
        Assert.Equal(2, Units("蓝队"));   // one each 1.5 s
        ClearBoard();
        var plants = Engine.SceneObjects.Where(g => g.tag == "红队" && g.name.EndsWith("(Clone)")).ToList();
        Assert.Equal(4, plants.Count);   // 12 cards: four triples, each of a kind with a unit
        // Plants from triples are placed between x = -5 and x = -2.
        Assert.All(plants, p => Assert.InRange(p.transform.position.x, -5f, -2f));
        Play.Do("run 30");
        Assert.Equal(0, Units("蓝队"));
        Assert.Contains("text EndText: 通关成功", Show());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DefenceLevelStartsAgainWhenEveryPlantIsLost()
    {
        Play.Scene("Sheep", "1");
        Play.Do("run 0.1");
        Tap(Board().First(c => !c.Covered));
        // The old instance is kept so that a reload shows as a different SheepManager.
        SheepManager before = SheepManager.Instance;
        Play.Do("run 5");
        Assert.True(Units("蓝队") >= 2);
        // Every 红队 unit, including the starting plant, is brought to zero health.
        foreach (var u in Engine.SceneObjects.Where(g => g.tag == "红队")) u.GetComponent<MainController>().role_health_current = 0;
        Play.Do("run 2");
        Assert.NotSame(before, SheepManager.Instance);
        Assert.Equal((12, 0, 0), (Board().Count, Tray().Count, Units("蓝队")));
    }

    [Fact]
    public void AShapeShifterWalksToTheZombiesAtItsOwnSpeed()
    {
        Play.Scene("Sheep", "1");
        Play.Do("run 0.1");
        Tap(Board().First(c => !c.Covered));
        Play.Do("run 0.1");
        // The prefab is spawned under the Role object, on the plants' side of the zombies.
        GameObject shifter = Object.Instantiate(Resources.Load<GameObject>("Prefabs/马丁"), new Vector3(-5, -6, 2), new Quaternion(0, 0, 0, 0), GameObject.Find("Role").transform);
        Play.Do("run 1.6");                                               // the first zombie is out
        float x = shifter.transform.position.x;
        Play.Do("run 0.5");
        // More than one unit in half a second; the message reports the actual distance.
        Assert.True(shifter.transform.position.x - x > 1, "moved " + (shifter.transform.position.x - x));
    }

    [Fact]
    public void LevelDropdownReloadsAtTheChosenLevel()
    {
        Play.Scene("Sheep", "0");
        Play.Do("pick Level 2");
        Play.Do("run 0.1");
        Assert.Equal("PVZSheep", SheepManager.Instance.GameMode);
        Assert.Contains("unit 豌豆射手 [红队]", Show());
        Play.Do("pick Level 1");
        Play.Do("run 0.1");
        // The option picked as 1 gives levelNum 0.
        Assert.Equal(0, SheepManager.Instance.levelNum);
        Assert.Equal(0, Units("红队"));
    }

    [Fact]
    public void CoveredCardsShowTheirMaskAndAreTakenOnlyOnceUncovered()
    {
        Play.Scene("Sheep", "0");
        Play.Do("run 0.1");
        Card low = Board().First(c => c.Name == "Card0");   // bottom layer, under Card6, which is under Card10
        Assert.True(low.Covered);
        Tap(low);
        // A tap on a covered card takes nothing.
        Assert.Equal((12, 0), (Board().Count, Tray().Count));
        Tap(Board().First(c => c.Name == "Card10"));
        Tap(Board().First(c => c.Name == "Card6"));
        low = Board().First(c => c.Name == "Card0");
        Assert.False(low.Covered);
        Tap(low);
        Assert.DoesNotContain(Board(), c => c.Name == "Card0");
    }

    /// <summary>Kinds by their index in the level's list; the picked card is the uncovered Card10, given that kind.</summary>
    [Theory]
    [InlineData(new int[0], 0, new[] { 0 }, false)]
    [InlineData(new[] { 0, 1, 0 }, 0, new[] { 1 }, false)]        // three of a kind leave, and only they
    [InlineData(new[] { 0, 1, 2, 3, 1, 2 }, 3, new int[0], true)]  // a seventh card fills the tray: the level starts again
    [InlineData(new[] { 0, 1, 2, 3, 1, 2 }, 2, new[] { 0, 1, 3, 1 }, false)]  // a seventh that makes a triple does not
    public void TrayTakesTheCardRemovesTriplesAndStartsAgainWhenFull(int[] tray, int pick, int[] after, bool reloads)
    {
        Play.Scene("Sheep", "0");
        Play.Do("run 0.1");
        SheepManager sm = SheepManager.Instance;
        // The tray is seeded directly with kinds from sheepList by index.
        sm.choosedSheepList.AddRange(tray.Select(k => sm.sheepList[k]));
        SheepCardController card = Controller("Card10");
        // Setting both sheep and n makes Card10 count as the picked kind.
        card.sheep = sm.sheepList[pick];
        card.n = pick;
        Tap(Board().First(c => c.Name == "Card10"));
        // For [0,1,2,3,1,2] plus 3, seven cards form no triple and the tray is full, so the scene
        // reloads; plus 2 makes three 2s, which leave and give [0,1,3,1].
        Assert.Equal(reloads, !ReferenceEquals(sm, SheepManager.Instance));
        Assert.Equal(after, SheepManager.Instance.choosedSheepList.Select(k => SheepManager.Instance.sheepList.IndexOf(k)));
        // Card10 leaves the board unless the reload deals all twelve again.
        Assert.Equal(reloads ? 12 : 11, Board().Count);
    }

    [Fact]
    public void RedealSpinsTheCardsLockedAndDealsOnlyTheKindsLeft()
    {
        Play.Scene("Sheep", "0");
        Play.Do("run 0.1");
        Tap(Board().First(c => c.Name == "Card10"));
        Tap(Board().First(c => c.Name == "Card11"));
        // Positions are recorded so that the check after the redeal can show the cards return to
        // their places.
        var places = MapCards().ToDictionary(c => c.name, c => c.position);
        Play.Do("click Redeal");
        Play.Do("run 0.3");
        Assert.Contains("(redealing, locked)", Show());
        Assert.All(Board(), c => Assert.Equal("(spinning)", c.Kind));
        // A tap while locked takes nothing, so ten cards remain.
        Tap(Board().First());
        Assert.Equal(10, Board().Count);
        Play.Do("run 3");
        Assert.DoesNotContain("locked", Show());
        List<Card> board = Board();
        SheepManager sm = SheepManager.Instance;
        // For each kind, the number of cards on the board equals sheepInitNumList at that index.
        for (int k = 0; k < sm.sheepList.Count; k++)
            Assert.Equal(sm.sheepInitNumList[k], board.Count(c => c.Kind == sm.sheepList[k].confImg.name));
        foreach (var c in MapCards())
            Assert.True(Vector3.Distance(places[c.name], c.position) < 0.02f, c.name + " is off its place");
        Tap(board.First(c => !c.Covered));
        // After the lock ends, taps take cards again.
        Assert.Equal(9, Board().Count);
    }
}

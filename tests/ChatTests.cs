/*
 * Runs the AllStar scene through Play commands to check that a chat message naming a unit places
 * it on the 蓝队 side. The unit is placed only after StartGame and only while ConnectBili is on, and
 * a second click on ConnectBili stops further placement.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Units placed from live-chat messages through OnlineBili.</summary>
public class ChatTests
{
    /// <summary>
    /// Objects without a MainController give null and are dropped before the tag is compared.
    /// </summary>
    static MainController[] Units(string team) => Engine.SceneObjects.Select(g => g.GetComponent<MainController>())
        .Where(u => u != null && u.tag == team).ToArray();

    [Fact]
    public void AfterTheStartAChatMessagePlacesItsUnitUntilDisconnected()
    {
        Play.Scene("AllStar");
        Play.Do("click ConnectBili");
        Play.Do("chat viewer 豌豆射手");   // before the start: nothing
        Assert.Empty(Units("蓝队"));

        Play.Do("click 手枪兵");
        // tap takes screen coordinates, so the world point is projected through the main camera
        // first; this point yields the single 红队 unit found later.
        Vector3 s = Camera.main.WorldToScreenPoint(new Vector3(-3, 0, 0));
        Play.Do($"tap {s.x} {s.y}");
        Play.Do("click StartGame");
        Play.Do("chat viewer 豌豆射手");
        Play.Do("chat viewer 你好");       // names no unit: nothing
        // Single also proves that the 你好 message added nothing.
        MainController pea = Assert.Single(Units("蓝队"));
        Assert.Equal("豌豆射手", pea.name);
        Assert.Equal(new Vector3(10, 0, 0), pea.transform.position);
        Assert.Equal((100, 80), (AllStarGameManager.Instance.红队价格, AllStarGameManager.Instance.蓝队价格));

        Play.Do("run 6");                  // it fights
        MainController gunner = Assert.Single(Units("红队"));
        Assert.True(gunner.role_health_current < gunner.role_health_init);

        // The second click turns the connection off, so the message after it must leave the count
        // at one.
        Play.Do("click ConnectBili");
        Play.Do("chat viewer 豌豆射手");
        // One short step lets any queued placement happen before the count is checked.
        Play.Do("run 0.1");
        Assert.Single(Units("蓝队"));
        Assert.Empty(Engine.Errors);
    }
}

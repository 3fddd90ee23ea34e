using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop: buying through SVStore and MenuController's save.</summary>
public class StoreTests
{
    static PlayerConf Save => MenuController.Instance.playerconf;

    static StoreCardController Card(string item) => Engine.SceneObjects
        .Select(g => g.GetComponent<StoreCardController>())
        .First(c => c != null && (c.isProp ? c.storeConf.confName : c.roleAbility.roleName) == item);

    /// <summary>Clicks the card as a user does, by its number in `show`.</summary>
    static void Select(string item) => Play.Do("click " + (Program.Clickable().IndexOf(Card(item).gameObject) + 1));

    static string State(string item) =>
        Card(item).bought.activeInHierarchy ? "owned" : Card(item).cantBuyMask.activeInHierarchy ? "locked" : "for sale";

    /// <summary>A fresh save folder holding a save with this money and these extra roles and props.</summary>
    static void Seed(int money, string[] roles, string[] props)
    {
        Play.Scene("Store");
        Save.Money = money;
        Save.RoleList.AddRange(roles);
        Save.PropList.AddRange(props);
        ES3.Save("PlayerConf", Save, "Game/PlayerConf.es3");
        Play.Load("Store", true);
    }

    [Fact]
    public void BuyingAPropTakesThePriceAndKeepsItAfterRefreshAndRestart()
    {
        Play.Scene("Store");
        Assert.Equal(1000, Save.Money);
        Assert.Equal("locked", State("金铲子"));   // needs 铁铲子
        Select("铁铲子");
        Assert.Contains("text InfoText: 商品名称:铁铲子", Play.Do("show"));
        Assert.Equal("铁铲子", GameObject.Find("InfoPicture").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Play.Do("click Buy");
        Assert.Contains("text ConfPrice: 100", Play.Do("show"));
        Play.Do("click Confirm");
        Assert.Contains("text StoreBuyEndText: 购买成功", Play.Do("show"));
        Assert.Equal(900, Save.Money);
        Assert.Contains("铁铲子", Save.PropList);

        Play.Do("click OK");   // the refresh: the scene reloads and rebuilds the cards
        Assert.Equal("owned", State("铁铲子"));
        Assert.Equal("for sale", State("金铲子"));

        Play.Load("Store", true);   // a restart with the same save folder
        Assert.Equal(900, Save.Money);
        Assert.Equal("owned", State("铁铲子"));
        Assert.Equal("for sale", State("金铲子"));
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(100, "铁铲子", true)]      // equal money is enough (prop)
    [InlineData(200, "毒蝎枪手", true)]    // equal money is enough (role)
    [InlineData(99, "铁铲子", false)]      // too little money
    public void BuyNeedsAtLeastThePrice(int money, string item, bool bought)
    {
        Seed(money, new string[0], new string[0]);
        Select(item);
        Play.Do("click Buy");
        Play.Do("click Confirm");
        Assert.Contains(bought ? "购买成功" : "购买失败", Play.Do("show"));
        Assert.Equal(bought ? 0 : money, Save.Money);
        Assert.Equal(bought, Save.RoleList.Contains(item) || Save.PropList.Contains(item));
        Play.Do("click OK");
        Assert.Equal(bought ? "owned" : "for sale", State(item));
    }

    [Theory]
    [InlineData("豌豆射手")]         // owned from the start
    [InlineData("寒冰西瓜投手")]     // locked: needs 西瓜投手
    public void OwnedAndLockedCardsAreRefused(string item)
    {
        Play.Scene("Store");
        Assert.NotEqual("for sale", State(item));
        Select(item);
        Play.Do("click Buy");
        Assert.DoesNotContain("Confirm", Play.Do("show"));   // Buy does not offer them
        // With the confirm panel open for a card on sale, the refused card is then picked.
        Select("魔法肥料");
        Play.Do("click Buy");
        Select(item);
        Play.Do("click Confirm");
        Assert.Contains("text StoreBuyEndText: 购买失败", Play.Do("show"));
        Assert.Equal(1000, Save.Money);
        Assert.DoesNotContain("魔法肥料", Save.PropList);
        Assert.Equal(item == "豌豆射手", Save.RoleList.Contains(item) || Save.PropList.Contains(item));
    }

    [Theory]
    [InlineData(new[] { "西瓜投手" }, new string[0], "寒冰西瓜投手", "for sale")]   // role needs a role
    [InlineData(new string[0], new[] { "西瓜投手" }, "寒冰西瓜投手", "for sale")]   // met from PropList too
    [InlineData(new string[0], new[] { "毒蝎枪手" }, "毒蝎枪手", "owned")]          // a role owned through PropList
    [InlineData(new[] { "魔法肥料" }, new string[0], "魔法肥料", "for sale")]      // a prop is owned only via PropList
    public void CardStateFollowsTheSave(string[] roles, string[] props, string item, string state)
    {
        Seed(1000, roles, props);
        Assert.Equal(state, State(item));
    }
}

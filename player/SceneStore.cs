using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The shop: SVStore builds one card per store role and prop under SvContent in its Awake; a card
    /// click shows it in InfoPicture/InfoText; Buy opens the price check, Confirm buys, OK reloads.
    /// </summary>
    static void Store()
    {
        MenuController mc = Common("", "");
        mc.tipsText = Build.Text("Tips", null, 960, 1040);
        mc.tipsText.gameObject.SetActive(false);

        // The shared detail panel, found by every card's Awake (so made, active, before SVStore).
        Image infoPicture = Build.Panel("InfoPicture", null, 1500, 820, 240, 240);
        infoPicture.color = new Color(1, 1, 1, 0);
        Build.Text("InfoText", null, 1500, 620);
        GameObject content = Build.UI("SvContent", null, 80, 200, 0, 0);

        GameObject storeObj = Build.Obj("SVStore");
        SVStore store = Build.Add<SVStore>(storeObj);
        store.Card = Resources.Load<GameObject>("UI/StoreCard");
        store.SvContent = content;

        Build.Button("Buy", null, 1500, 440, store.OpenStoreBuy);

        GameObject buy = Build.Panel("StoreBuy", null, 960, 540, 600, 400).gameObject;
        store.storeBuy = buy;
        store.confPriceText = Build.Text("ConfPrice", buy.transform, 960, 580);
        Build.Button("Confirm", buy.transform, 860, 440, store.StoreBuy);
        Build.Button("Cancel", buy.transform, 1060, 440, () => store.CloseUI(buy));
        buy.SetActive(false);

        GameObject end = Build.Panel("StoreBuyEnd", null, 960, 540, 600, 400).gameObject;
        store.storeBuyEnd = end;
        store.storeBuyEndText = Build.Text("StoreBuyEndText", end.transform, 960, 600);
        Build.Button("OK", end.transform, 960, 440, () => store.CloseUIRefresh(end));
        end.SetActive(false);

        Build.Add<HorizontalLayoutGroup>(content);

        Extra = StoreShow;
    }

    /// <summary>The money, each card as a user sees it, and the detail picture.</summary>
    static string StoreShow()
    {
        var o = new System.Text.StringBuilder();
        o.AppendLine("money " + MenuController.Instance.playerconf.Money);
        var clickable = Program.Clickable();
        foreach (var card in Engine.SceneObjects.Select(g => g.GetComponent<StoreCardController>()).Where(c => c != null && c.gameObject.activeInHierarchy))
        {
            string state = card.bought.activeInHierarchy ? "owned" : card.cantBuyMask.activeInHierarchy ? "locked" : "for sale";
            o.AppendLine($"store card [{clickable.IndexOf(card.gameObject) + 1}] {(card.Picture.sprite ? card.Picture.sprite.name : "?")}: price {card.Price.text}, {state}");
        }
        Image info = GameObject.Find("InfoPicture")?.GetComponent<Image>();
        if (info != null && info.color.a > 0 && info.sprite) o.AppendLine("picture InfoPicture: " + info.sprite.name);
        return o.ToString();
    }
}

/*
 * Drives a shop screen. Awake fills a scroll content with one card per enabled item, roles first
 * and then props, with each group sorted by ascending price. A card click copies its name, price,
 * kind and canBuy into the shared Instance fields, and OpenStoreBuy and StoreBuy then act on those
 * fields through MenuController. Card states are computed only when cards are created, so
 * CloseUIRefresh reloads the scene to rebuild them after a purchase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SVStore : MonoBehaviour
{
    public static SVStore Instance;
    public bool isProp;
    public string storeName;
    public int store_price;
    public bool canBuy;
    public GameObject storeBuy;
    public Text confPriceText;
    public GameObject storeBuyEnd;
    public Text storeBuyEndText;
    public RoleAbility[] roleAbilityList;
    public StoreConf[] storeConfList;
    public GameObject Card;
    public GameObject SvContent;
    private void Awake()
    {
        Instance = this;
        // Starts false so nothing can be bought until a card click copies its own canBuy here.
        canBuy = false;
        GenerateCard();
        // Resets timeScale to 1 so time-scaled behaviour runs on this screen whatever value was
        // set before.
        Time.timeScale = 1;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    public void OpenStoreBuy()
    {
        // Shows the confirmation panel only when a clicked card has set a name and marked itself
        // buyable.
        if (storeName!="" && canBuy == true)
        {
            storeBuy.SetActive(true);
            confPriceText.text = store_price + "";
        }
    }
    public void CloseUI(GameObject curUI)
    {
        curUI.SetActive(false);
    }
    public void CloseUIRefresh(GameObject curUI)
    {
        curUI.SetActive(false);
        // Clears the pool before reloading the active scene. The reload reruns Awake, so cards are
        // rebuilt with fresh owned and locked states.
        PoolManager.Instance.Clear();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void StoreBuy()
    {
        if (storeName!="" && canBuy == true)
        {
            storeBuy.SetActive(false);
            // Example: with Money 500 and price 300 the purchase passes and 200 is saved; with
            // Money 250 it falls to the failure text.
            if (MenuController.Instance.playerconf.Money >= store_price)
            {
                MenuController.Instance.SavePlayerMoney(MenuController.Instance.playerconf.Money - store_price);
                if (isProp)
                {
                    MenuController.Instance.AddSaveProp(storeName);
                }
                else
                {
                    MenuController.Instance.AddSavePlayerRole(storeName);
                }
                storeBuyEnd.SetActive(true);
                storeBuyEndText.text = "购买成功";
            }
            else
            {
                storeBuyEnd.SetActive(true);
                storeBuyEndText.text = "购买失败";
            }
        }
        else
        {
            storeBuyEnd.SetActive(true);
            storeBuyEndText.text = "购买失败";
        }
    }
    private void GenerateCard()
    {
        roleAbilityList=Resources.LoadAll<RoleAbility>("RoleAbility");
        roleAbilityList = QSRole(roleAbilityList);
        int i;
        for (i = 0; i < roleAbilityList.Length; i++)
        {
            if (roleAbilityList[i].不启用==false && roleAbilityList[i].is_store)
            {
                // Fields are set on the Card template before each Instantiate because the copy's
                // Awake runs during Instantiate and reads them at once.
                Card.GetComponent<StoreCardController>().roleAbility = roleAbilityList[i];
                Card.GetComponent<StoreCardController>().isProp = false;
                Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
            }
        }

        // Props are created after all roles, so they follow them in the content's child order.
        storeConfList = Resources.LoadAll<StoreConf>("StoreConf");
        storeConfList = QSStore(storeConfList);
        for (i = 0; i < storeConfList.Length; i++)
        {
            if (storeConfList[i].不启用==false)
            {
                Card.GetComponent<StoreCardController>().storeConf = storeConfList[i];
                Card.GetComponent<StoreCardController>().isProp = true;
                Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);
            }
        }
    }

    // 快速排序算法
    // 时间复杂度: O(NlogN) （ 最坏情况: O(N^2) ）
    // 空间复杂度: O(logN)
    // 不稳定排序
    // 递归用栈空间，递归深度平均O(logN)，因此空间复杂度平均O(logN)。

    private void quicksortRole(RoleAbility[] a, int left, int right)
    {
        int i, j;
        RoleAbility x;
        int pivotPrice;
        //递归跳出条件
        if (left >= right)
        {
            return;
        }
        // The pivot is the last element. i skips prices at or below the pivot and j skips prices
        // at or above it, and the two out-of-place items swap until i meets j.
        x = a[right];
        pivotPrice = a[right].store_price;
        i = left;
        j = right;
        while (i != j)
        {
            while (a[i].store_price <= pivotPrice && i < j)
            {
                i++;
            }
            while (a[j].store_price >= pivotPrice && i < j)
            {
                j--;
            }
            if (i < j)
            {
                RoleAbility tempData;
                tempData = a[i];
                a[i] = a[j];
                a[j] = tempData;
            }
        }
        // Placing the pivot at i leaves lower or equal prices on its left and higher ones on its
        // right. Example: [30,10,20] swaps to [10,30,20], i stops at 1, and the result is
        // [10,20,30].
        a[right] = a[i];
        a[i] = x;
        quicksortRole(a, left, i - 1);
        quicksortRole(a, i + 1, right);
    }

    private RoleAbility[] QSRole(RoleAbility[] a)//快速排序
    {
        // An empty array passes right = -1, which the left >= right check returns on at once.
        quicksortRole(a, 0, a.Length - 1);
        return a;
    }

    private void quicksortStore(StoreConf[] a, int left, int right)
    {
        int i, j;
        StoreConf x;
        int pivotPrice;
        //递归跳出条件
        if (left >= right)
        {
            return;
        }
        x = a[right];
        pivotPrice = a[right].price;
        i = left;
        j = right;
        while (i != j)
        {
            while (a[i].price <= pivotPrice && i < j)
            {
                i++;
            }
            while (a[j].price >= pivotPrice && i < j)
            {
                j--;
            }
            if (i < j)
            {
                StoreConf tempData;
                tempData = a[i];
                a[i] = a[j];
                a[j] = tempData;
            }
        }
        a[right] = a[i];
        a[i] = x;
        quicksortStore(a, left, i - 1);
        quicksortStore(a, i + 1, right);
    }
    private StoreConf[] QSStore(StoreConf[] a)//快速排序
    {
        quicksortStore(a, 0, a.Length - 1);
        return a;
    }
}

/*
 * Shop card that decides in Awake, from the player's owned roles and props, whether its item is
 * owned, locked or buyable, and styles itself to match. isProp chooses whether the card shows a
 * RoleAbility or a StoreConf, and it must already be set when Awake runs. A click copies the
 * item's name, price, kind and canBuy into SVStore.Instance and fills the shared info picture and
 * text; SVStore's buy methods then read those values. Hovering scales the card up by five percent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StoreCardController : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerClickHandler
{
    public RoleAbility roleAbility;
    public StoreConf storeConf;
    public bool isProp;
    public Text Price;
    public Image Picture;
    public GameObject StartGame;
    public Text infoText;
    public Image infoPicture;
    public GameObject bought;
    public GameObject cantBuyMask;
    /// <summary>
    /// Computed once in Awake, so it does not change after a purchase until the card is created
    /// again.
    /// </summary>
    public bool canBuy;
    private void Awake()
    {
        canBuy = false;
        // Both lookups are by object name in the loaded scene, so objects named InfoPicture and
        // InfoText must exist when a card wakes.
        infoPicture = GameObject.Find("InfoPicture").GetComponent<Image>();
        infoText = GameObject.Find("InfoText").GetComponent<Text>();
        if (isProp==false)
        {
            初始值();
        }
        else
        {
            初始值2();
        }
    }
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
    private void 初始值()
    {
        Price.text = roleAbility.store_price + "";
        Picture.sprite = roleAbility.roleImg;
        // A role counts as owned if its name is in either PropList or RoleList.
        if (MenuController.Instance.playerconf.PropList.Contains(roleAbility.roleName) || MenuController.Instance.playerconf.RoleList.Contains(roleAbility.roleName))
        {//已拥有
            transform.GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(true);
            canBuy = false;
        }
        else
        {
            if (roleAbility.store_need_first.Count > 0)
            {
                // Each prerequisite name must be in RoleList or PropList. The first missing one
                // greys the card, shows cantBuyMask and returns. Example: if the card needs A and
                // B and only A is owned, it locks at B.
                for (int i = 0; i < roleAbility.store_need_first.Count; i++)
                {
                    if (!MenuController.Instance.playerconf.RoleList.Contains(roleAbility.store_need_first[i]) && !MenuController.Instance.playerconf.PropList.Contains(roleAbility.store_need_first[i]))
                    {
                        transform.GetComponent<Image>().color = Color.gray;
                        cantBuyMask.SetActive(true);
                        bought.SetActive(false);
                        canBuy = false;
                        return;
                    }
                }

            }
            // Reached when there are no prerequisites or all of them are owned.
            transform.GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(false);
            canBuy = true;
        }
    }
    private void 初始值2()
    {
        Price.text = storeConf.price + "";
        Picture.sprite = storeConf.confImg;
        // Unlike the role card, ownership here checks PropList only.
        if (MenuController.Instance.playerconf.PropList.Contains(storeConf.confName))
        {//已拥有
            transform.GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(true);
            canBuy = false;
        }
        else
        {
            if (storeConf.needFirst.Count > 0)
            {
                for (int i = 0; i < storeConf.needFirst.Count; i++)
                {
                    if (!MenuController.Instance.playerconf.RoleList.Contains(storeConf.needFirst[i]) && !MenuController.Instance.playerconf.PropList.Contains(storeConf.needFirst[i]))
                    {
                        transform.GetComponent<Image>().color = Color.gray;
                        cantBuyMask.SetActive(true);
                        bought.SetActive(false);
                        canBuy = false;
                        return;
                    }
                }

            }
            transform.GetComponent<Image>().color = Color.white;
            cantBuyMask.SetActive(false);
            bought.SetActive(false);
            canBuy = true;
        }

    }

    public void StoreSelected()
    {
        SVStore.Instance.canBuy = canBuy;
        // SVStore.OpenStoreBuy and StoreBuy read these fields, so the last clicked card decides
        // what is bought.
        SVStore.Instance.storeName = roleAbility.roleName;
        SVStore.Instance.store_price = roleAbility.store_price;
        SVStore.Instance.isProp = false;
        infoPicture.gameObject.SetActive(true);
        infoPicture.color = Color.white;
        infoPicture.sprite = roleAbility.roleImg;
        infoText.text = "商品名称:" + roleAbility.roleName + "\n" + "\n" + roleAbility.store_describe;
    }
    public void StoreSelected1()
    {
        SVStore.Instance.canBuy = canBuy;
        // Same hand-off as StoreSelected, but isProp is set true so that StoreBuy calls
        // AddSaveProp instead of AddSavePlayerRole.
        SVStore.Instance.storeName = storeConf.confName;
        SVStore.Instance.store_price = storeConf.price;
        SVStore.Instance.isProp = true;
        infoPicture.gameObject.SetActive(true);
        infoPicture.color = Color.white;
        infoPicture.sprite = storeConf.confImg;
        infoText.text = "商品名称:" + storeConf.confName + "\n" + "\n" + storeConf.confDescribe;
    }



    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hovering enlarges the card to 1.05; OnPointerExit restores it to 1.
        transform.localScale = new Vector2(1.05f, 1.05f);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = new Vector2(1f, 1f);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (isProp == false)
        {
            StoreSelected();
        }
        else
        {
            StoreSelected1();
        }
    }


}

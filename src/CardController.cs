/*
 * A role card in a selection list: it shows a RoleAbility's 价格, level, image and star count, and
 * turns green while its role is the one selected in AllStarGameManager. Clicking records the
 * selection. Pressing drives the shared SkillCardController: a press restarts its tooltip timer
 * and scales the card up, and a release cancels the tooltip, so the role's skills appear only
 * while the press outlasts the tooltip's delay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardController : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerClickHandler,IPointerDownHandler,IPointerUpHandler
{
    public RoleAbility role;
    public string roleName;
    public Text priceText;
    public Text levelText;
    public int role_level;
    public Image Picture;
    public GameObject StartGame;
    public GameObject StarList;
    public GameObject allStarGameManager;
    public GameObject SkillCard;
    private bool isPointIn;
    private float inTime;
    private float outTime;
    /// <summary>
    /// role must already be set when Awake runs; ScrollView assigns it on the prefab before
    /// Instantiate, so the clone reads it here.
    /// </summary>
    private void Awake()
    {
        StartGame = GameObject.Find("StartGame");
        allStarGameManager = GameObject.Find("AllStarGameManager");
        SkillCard = GameObject.Find("SkillCard").gameObject;
       
        初始值();
    }
    private void Update()
    {
        // Compared by name, so every card whose role shares that name is highlighted.
        if (AllStarGameManager.Instance.选中角色名称 == role.roleName)
        {
            GetComponent<Image>().color = Color.green;
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }
    private void 初始值()
    {
        priceText.text = role.价格.ToString();
        levelText.text = role_level.ToString();
        Picture.sprite = role.roleImg;
        // role_star 1 to 6 activates child role_star - 1 of StarList, e.g. 3 stars shows child 2;
        // other values show no star.
        if (role.role_star > 0 && role.role_star <= 6)
        {
            StarList.transform.GetChild(role.role_star - 1).gameObject.SetActive(true);
        }
    }

    public void Selected()
    {
        roleName = role.roleName;
        allStarGameManager.GetComponent<AllStarGameManager>().选中角色名称 = role.roleName;
        allStarGameManager.GetComponent<AllStarGameManager>().当前价格 = role.价格;
    }

    public void SkillCardSetTrue()
    {
       
        if (!SkillCardController.Instance.isPointIn)
        {
            SkillCardController.Instance.isPointIn = true;
            SkillCardController.Instance.inTime = Time.time;
        }

        transform.localScale = new Vector2(1.05f, 1.05f);
        SkillCardController.Instance.role = this.role;
    }
    public void SkillCardSetFalse()
    {

        SkillCardController.Instance.CancelCard();
        transform.localScale = new Vector2(1f, 1f);
    }

  


    public void OnPointerEnter(PointerEventData eventData)
    {
      
    }

    public void OnPointerExit(PointerEventData eventData)
    {
       
    }

   

    public void OnPointerClick(PointerEventData eventData)
    {
        Selected();
    }

    /// <summary>
    /// Cancelling first clears isPointIn, so SkillCardSetTrue always restarts the timer from this
    /// press instead of keeping an older inTime.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        SkillCardSetFalse();
        SkillCardSetTrue();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        SkillCardSetFalse();
    }

    void OnLongPress()
    {
    }
}

/*
 * A shared tooltip for role skills. CardController sets role and inTime on press; once the press
 * has lasted over 0.5 s, Update shows child 0 and fills it with one entry per skill line for the
 * current card_role_level, at most once per press. Child 0 follows the mouse, and CancelCard
 * resets the flags, destroys the entries and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SkillCardController : MonoBehaviour
{
    public static SkillCardController Instance;
    public RoleAbility role;
    public GameObject skillInfoCard;
    public bool isPointIn;
    public float inTime;
    private bool genFinished;

    private void Awake()
    {
        Instance = this;
    }


    void Start()
    {

    }

    void Update()
    {
        
        if(isPointIn && !genFinished)
        {
            // genFinished keeps this from generating again on each frame of the same press.
            if (Time.time - inTime > 0.5f)
            {
                genFinished = true;
                transform.GetChild(0).gameObject.SetActive(true);
                GenerateCard();
            }
        }
       
        // The panel sits 10 units above the cursor; past four fifths of the screen width, e.g. x
        // above 800 on a 1000 wide screen, its pivot moves to the bottom right so it grows
        // leftwards.
        transform.GetChild(0).position = Input.mousePosition + new Vector3(0,10,0);

        if(Input.mousePosition.x <= Screen.width * 4/5)
        {
            transform.GetChild(0).GetComponent<RectTransform>().pivot = new Vector2(0, 0);
        }
        else
        {

            transform.GetChild(0).GetComponent<RectTransform>().pivot = new Vector2(1, 0);
        }

    }

    //生成技能框
    public void GenerateCard()
    {
        int curLevel = AllStarGameManager.Instance.card_role_level;
        
        // Only levels 1 to 3 have skill lists; any other level adds no entries.
        switch (curLevel)
        {
            case 1:
                {
                    // Looping from the last line means entries are created, and ordered as
                    // siblings, in reverse list order.
                    for (int i = role.role_skill_info_1.Count - 1; i >= 0; --i)
                    {
                        GameObject Card1 = GameObject.Instantiate(skillInfoCard, transform.GetChild(0).position, transform.GetChild(0).rotation, transform.GetChild(0));//生成预制体在Content下面、
                        Card1.transform.GetChild(0).GetComponent<Text>().text = role.role_skill_info_1[i];
                    }
                }
                break;
            case 2:
                {
                    for (int i = role.role_skill_info_2.Count - 1; i >= 0; --i)
                    {
                        GameObject Card2 = GameObject.Instantiate(skillInfoCard, transform.GetChild(0).position, transform.GetChild(0).rotation, transform.GetChild(0));//生成预制体在Content下面、
                        Card2.transform.GetChild(0).GetComponent<Text>().text = role.role_skill_info_2[i];
                    }
                }
                break;
            case 3:
                {
                    for (int i = role.role_skill_info_3.Count - 1; i >= 0; --i)
                    {
                        GameObject Card3 = GameObject.Instantiate(skillInfoCard, transform.GetChild(0).position, transform.GetChild(0).rotation, transform.GetChild(0));//生成预制体在Content下面、
                        Card3.transform.GetChild(0).GetComponent<Text>().text = role.role_skill_info_3[i];
                    }
                }
                break;
        }
    }

   
    //消除技能框
    public void CancelCard()
    {
        // Clearing both flags lets the next press start a new delay and generate again.
        genFinished = false;
        isPointIn = false;

        if (transform.GetChild(0).childCount > 0)
        {
            for (int i = 0; i < transform.GetChild(0).childCount; i++)
            {
                Destroy(transform.GetChild(0).GetChild(i).gameObject);//销毁物体
            }
        }

       

        transform.GetChild(0).gameObject.SetActive(false);
    }
}

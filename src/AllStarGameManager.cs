/*
 * Runs the AllStar scene's unit placement and level editing: Awake reads the mode and starting
 * level from a GameManagerConf asset, loads every unit prefab and finds the scene's UI objects by
 * name. Each frame Update copies the team arrays, head counts and start flag from
 * MenuController.Instance, refreshes the counters, and routes screen taps to spawning, deleting or
 * choosing a controlled unit. 选中角色名称 is the shared selector for all of this: a prefab name spawns
 * that unit, while "删除", "控制" and "控制2" switch taps to the matching tool. Levels are saved to and
 * loaded from ES3 files, and once the game starts Update shows skill cooldowns for ControllRole1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AllStarGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one used; OnlineBili reaches
    /// RolePrefabList, 蓝队价格 and Role through it.
    /// </summary>
    public static AllStarGameManager Instance;

    public string ASGameMode;//游戏模式
    public bool StartGameBool;
    public bool isSandBox;//是否为沙盒模式
    /// <summary>
    /// An empty string means nothing is selected, and Click then ignores taps; Update looks this
    /// name up as a prefab every frame.
    /// </summary>
    public string 选中角色名称;//当前选中角色名称
    public GameObject 选中角色物体;//当前选中角色物体
    /// <summary>
    /// Set to 1 in Start and to the dpn index plus one in Drop_select; ClickGet copies it onto each
    /// spawned unit's MainController.role_level.
    /// </summary>
    public int card_role_level;
    /// <summary>
    /// Filled in Awake with every GameObject under a Resources "Prefabs" folder; RolePrefabList
    /// matches names against it.
    /// </summary>
    public GameObject[] RolePrefab;//角色Prefab资源数组
    /// <summary>
    /// Running sum of unit prices: ClickGet and LevelPlaceRole add to it, deletion subtracts the
    /// removed unit's role.价格, and LevelPlaceRole first resets it to 0.
    /// </summary>
    public int 红队价格 = 0; //双方价格
    public int 蓝队价格 = 0;
    public Camera 主摄像机; //主摄像机UI环绕

    public GameObject 旋转摄像机; //旋转摄像机游戏环绕
    public GameObject Role; //存储所有角色的物体
    public GameObject Others; //存储其他物品

    public GameObject Sv;
    //关卡管理面板控制
    public GameObject 关卡管理按钮;
    public GameObject 关卡编辑界面;
    public GameObject 等级选择按钮;
    /// <summary>
    /// levelTest comes from Resources and is overwritten and stored by SaveLevel, levelLoad is
    /// filled from ES3 by LoadLevel, and levelStart comes from the config and is handed to
    /// ASSuccess every frame after the start.
    /// </summary>
    public AllStarLevel levelTest; //编辑时关卡
    public AllStarLevel levelLoad;//加载的关卡
    public AllStarLevel levelStart;//游戏开始时关卡
    public List<string> LevelList; //关卡列表
    public string levelName;//关卡名称
    //展示
    public Text 红队人数Text;
    public Text 蓝队人数Text;
    public Text 红队价格Text;
    public Text 蓝队价格Text;
    public Text 红队最大人数Text;
    public Text 蓝队最大人数Text;
    public Text 红队最大价格Text;
    public Text 蓝队最大价格Text;
    //最大人数　最大价格
    public int 红队最大人数;
    public int 蓝队最大人数;
    public int 红队最大价格;
    public int 蓝队最大价格;

    //控制角色
    public GameObject 移动技能按钮;
    public List<GameObject> 技能按钮列表; //技能按钮
    public Joystick joystick; //摇杆

    public GameObject 删除按钮;
    public GameObject 控制按钮;
    public GameObject 控制按钮2;
    /// <summary>
    /// ControllRole1 is the unit whose skills are shown and cast; ControllRole2 is only assigned by
    /// the "控制2" tool.
    /// </summary>
    public GameObject ControllRole1; //控制角色
    public GameObject ControllRole2; //控制角色
    public GameObject[] 红队数组;
    public GameObject[] 蓝队数组;
    public float 红队人数;
    public float 蓝队人数;
    /// <summary>
    /// Added to the team total on every spawn and checked against that team's price limit before
    /// it.
    /// </summary>
    public int 当前价格;

    private void Awake()
    {
        // The order matters: the config must be read before the mode switch below, and RolePrefab
        // and Role must be set before Level mode calls LevelPlaceRole, which looks up prefabs and
        // parents clones under Role.
        Instance = this;
        GetGameManagerConf();
        
        Screen.orientation = ScreenOrientation.LandscapeLeft; //开始游戏，界面为横向
        GetLevelList();
        StartGameBool = false;

        RolePrefab = Resources.LoadAll<GameObject>("Prefabs"); //读取角色资源
        红队价格 = 0;
        蓝队价格 = 0;
        Role = GameObject.Find("Role");
        Others = GameObject.Find("Others");

        // GameObject.Find only returns active objects, so each of these UI objects must be active
        // at Awake, or GetComponent is called on null.
        红队人数Text = GameObject.Find("红队人数").GetComponent<Text>();
        蓝队人数Text = GameObject.Find("蓝队人数").GetComponent<Text>();
        红队价格Text = GameObject.Find("红队价格").GetComponent<Text>();
        蓝队价格Text = GameObject.Find("蓝队价格").GetComponent<Text>();
        红队最大人数Text = GameObject.Find("红队最大人数").GetComponent<Text>();
        蓝队最大人数Text = GameObject.Find("蓝队最大人数").GetComponent<Text>();
        红队最大价格Text = GameObject.Find("红队最大价格").GetComponent<Text>();
        蓝队最大价格Text = GameObject.Find("蓝队最大价格").GetComponent<Text>();

        删除按钮 = GameObject.Find("删除按钮");
        控制按钮 = GameObject.Find("控制按钮");
        控制按钮2 = GameObject.Find("控制按钮2");

        levelTest = Resources.Load<AllStarLevel>("Level/TestLevel/TestLevel");

        // These defaults stay in SandBox mode; in Level mode LevelPlaceRole overwrites the red
        // limits a few lines below.
        红队最大人数 = 50;
        蓝队最大人数 = 50;
        红队最大价格 = 9999;
        蓝队最大价格 = 9999;
        等级选择按钮 = GameObject.Find("等级选择").gameObject;

        // An empty mode from the config falls back to SandBox; any other unknown string leaves
        // both buttons unchanged and places nothing.
        if (ASGameMode == "")
            ASGameMode = "SandBox";
        switch (ASGameMode)
        {
            case "SandBox":

                关卡管理按钮.SetActive(true);
                等级选择按钮.SetActive(true);
                break;
            case "Level":
                关卡管理按钮.SetActive(false);
                等级选择按钮.SetActive(false);
                // LevelPlaceRole returns at once when isSandBox is set or levelStart is null,
                // leaving the default limits.
                LevelPlaceRole(levelStart);
                break;
            default:
                break;
        }



    }

    void Start()
    {

        // MenuController.Instance must already exist here; ClickGet needs 主摄像机 for its raycast.
        主摄像机 = MenuController.Instance.主摄像机;
        旋转摄像机 = MenuController.Instance.旋转摄像机;
        card_role_level=1;
    }

    void Update()
    {
        // Button highlights and counters refresh first, then the selector is resolved into 选中角色物体
        // before any tap is handled.
        DeleteColor();
        ControlColor();

        获得队伍数组();
        赋值给Text();
        // For the tool names, for an empty name or for an unknown name this yields null, so only a
        // real prefab name can spawn anything.
        选中角色物体 = RolePrefabList(选中角色名称);
        // SandBox keeps accepting taps after the start; Level mode stops accepting them once
        // StartGameBool is true.
        switch(ASGameMode)
        {
            case "SandBox":
                Click();
                break;
            case "Level":
            	if(!StartGameBool)
                	Click();
                break;
        }
        // The flag latches: it is copied from MenuController only while false, and on the frame it
        // turns true the method still returns, so the cooldown display and ASSuccess begin on the
        // next frame.
        if (!StartGameBool)
        {
            StartGameBool = MenuController.Instance.StartGameBool;
            return;
        }
        else
        {
            技能显示冷却();
            MenuController.Instance.ASSuccess(levelStart);
        }
             
    }


    private void 获得队伍数组()
    {
        红队数组 = MenuController.Instance.红队数组;
        蓝队数组 = MenuController.Instance.蓝队数组;
        红队人数 = MenuController.Instance.红队人数;
        蓝队人数 = MenuController.Instance.蓝队人数;
    }

    private void Click()
    {

        // Gates run from cheapest to costliest: no selection, the pointer over an EventSystem
        // object, or any UI raycast hit each cancel the tap.
        if (选中角色名称 == "")
        {
            return;
        }

        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {// 判断是否点击在不能穿透UI的对象上  
            return;
        }
        if (IsPointerOverUIObject())
        {
            return;
        }

        // Only a touch in its Began phase calls ClickGet, so a tap acts once and a mouse click
        // with no touch does nothing here.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase.Equals(TouchPhase.Began))
            {
                ClickGet();
            }
        }

    }

    private void ClickGet()
    {
        RaycastHit hit;
        // The ray goes from 主摄像机 through Input.mousePosition; a tap that hits no collider does
        // nothing.
        if (Physics.Raycast(主摄像机.ScreenPointToRay(Input.mousePosition), out hit))
        {
            Vector3 pos = hit.point;
            // Spawning needs a real prefab name and the JoySVController toggle off; that toggle
            // must exist and be active, because it is looked up by name on every tap.
            if (选中角色名称 != "删除" && 选中角色名称 != "控制" && 选中角色名称 != "控制2" && !GameObject.Find("JoySVController").gameObject.GetComponent<Toggle>().isOn)
            {
                switch(ASGameMode)
                {
                    case "SandBox":
                        // The side is chosen by the hit's x: below 0 is red, 0 or more is blue.
                        // For example, with red at 3 of 50 units, 红队价格 100 and 当前价格 30 under a
                        // 9999 limit, a tap at x = -2 raises red to 130 and spawns; if a red limit
                        // fails, the blue test also fails because x < 0, so nothing spawns.
                        if (红队数组.Length < 红队最大人数 && pos.x < 0 && 红队价格 + 当前价格 <= 红队最大价格)
                        {
                            红队价格 = 红队价格 + 当前价格;
                            GameObject 克隆 = Instantiate(选中角色物体, pos, new Quaternion(0, 0, 0, 0), Role.transform);
                            // Instantiate adds a "(Clone)" suffix; renaming keeps the clone's name
                            // equal to the prefab's.
                            克隆.name = 选中角色物体.name;
                            // Every spawnable prefab needs a MainController, or this line throws.
                            克隆.GetComponent<MainController>().role_level=card_role_level;
                        }
                        else if (蓝队数组.Length < 蓝队最大人数 && pos.x >= 0 && 蓝队价格 + 当前价格 <= 蓝队最大价格)
                        {
                            蓝队价格 = 蓝队价格 + 当前价格;
                            GameObject 克隆 = Instantiate(选中角色物体, pos, new Quaternion(0, 0, 0, 0), Role.transform);
                            克隆.name = 选中角色物体.name;
                            克隆.GetComponent<MainController>().role_level=card_role_level;
                        }
                        break;
                    // In Level mode only the red half can be filled; a tap at x ≥ 0 places
                    // nothing.
                    case "Level":
                        if (红队数组.Length < 红队最大人数 && pos.x < 0 && 红队价格 + 当前价格 <= 红队最大价格)
                        {
                            红队价格 = 红队价格 + 当前价格;
                            GameObject 克隆 = Instantiate(选中角色物体, pos, new Quaternion(0, 0, 0, 0), Role.transform);
                            克隆.name = 选中角色物体.name;
                            克隆.GetComponent<MainController>().role_level=card_role_level;
                        }
                        break;
                    default:
                        break;

                }


            }
            else if (选中角色名称 == "控制")
            {
                switch (ASGameMode)
                {
                    case "SandBox":
                        // Only objects tagged 红队 or 蓝队 can be picked, and only in SandBox; in
                        // Level mode this tool does nothing.
                        if (hit.collider.gameObject.tag == "红队" || hit.collider.gameObject.tag == "蓝队")
                        {
                            ControllRole1 = hit.collider.gameObject;
                        }
                        break;
                    case "Level":
                        break;
                    default:
                        break;
                }

            }

            else if (选中角色名称 == "控制2")
            {
                switch (ASGameMode)
                {
                    case "SandBox":
                        if (hit.collider.gameObject.tag == "红队" || hit.collider.gameObject.tag == "蓝队")
                        {
                            ControllRole2 = hit.collider.gameObject;
                        }
                        break;
                    case "Level":
                        break;
                    default:
                        break;
                }

            }

            else if (选中角色名称 == "删除")
            {
                switch (ASGameMode)
                {
                    case "SandBox":
                        if (hit.collider.gameObject.tag == "红队")
                        {
                            // The unit's role.价格 is subtracted before Destroy, so the displayed
                            // total drops by exactly what the unit added when it was spawned.
                            红队价格 = 红队价格 - hit.collider.gameObject.GetComponent<MainController>().role.价格;
                            Destroy(hit.collider.gameObject);
                        }
                        else if (hit.collider.gameObject.tag == "蓝队")
                        {
                            蓝队价格 = 蓝队价格 - hit.collider.gameObject.GetComponent<MainController>().role.价格;
                            Destroy(hit.collider.gameObject);
                        }
                        break;
                    case "Level":
                        // In Level mode deletion stops once the game has started, and only red
                        // units can be removed.
                        if (StartGameBool)
                            break;
                        if (hit.collider.gameObject.tag == "红队")
                        {
                            红队价格 = 红队价格 - hit.collider.gameObject.GetComponent<MainController>().role.价格;
                            Destroy(hit.collider.gameObject);
                        }
                        break;
                    default:
                        break;
                }

            }
        }
    }

    /// <summary>
    /// Linear search for the first prefab whose name equals the argument exactly; returns null when
    /// none matches.
    /// </summary>
    public GameObject RolePrefabList(string 当前角色)
    {
        GameObject 当前预制体 = null;
        for (int i = 0; i < RolePrefab.Length; i++)
        {
            if (RolePrefab[i].name == 当前角色)
            {
                当前预制体 = RolePrefab[i];
                return 当前预制体;
            }
        }
        return 当前预制体;
    }

    private void 赋值给Text()
    {
        // The head counts are floats copied from MenuController, so they print without a decimal
        // part when whole, e.g. "3".
        红队人数Text.text = 红队人数.ToString();
        蓝队人数Text.text = 蓝队人数.ToString();
        红队价格Text.text = 红队价格.ToString();
        蓝队价格Text.text = 蓝队价格.ToString();
        红队最大人数Text.text = 红队最大人数.ToString();
        蓝队最大人数Text.text = 蓝队最大人数.ToString();
        红队最大价格Text.text = 红队最大价格.ToString();
        蓝队最大价格Text.text = 蓝队最大价格.ToString();
    }
    #region 关卡功能
    /// <summary>
    /// Raycasts the current pointer position against every EventSystem raycaster; any hit at all
    /// counts as being over UI.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// <summary>
    /// Rebuilds the list from scratch: an empty list when the key is missing from
    /// PlayerLevelList.es3, otherwise the stored names. Awake, SaveLevel and DeleteLevel all call
    /// it.
    /// </summary>
    private void GetLevelList()
    {
        LevelList = new List<string>();
        if (ES3.KeyExists("LevelList", "Game/AllStar/PlayerLevelList.es3"))
        {
            LevelList = ES3.Load<List<string>>("LevelList", "Game/AllStar/PlayerLevelList.es3");
        }
        InitDropdown();
    }

    public Dropdown DD;
    Dropdown.OptionData DDData;
    /// <summary>
    /// Fills DD from LevelList and selects the first entry as levelName; with no entries levelName
    /// becomes "", which LoadLevel and DeleteLevel treat as "no save".
    /// </summary>
    void InitDropdown() //清除Dropdown里无用选项
    {
        DD.options.Clear();
        if (LevelList.Count > 0)
        {//读取下拉菜单
            for (int i = 0; i < LevelList.Count; i++)
            {
                DDData = new Dropdown.OptionData();
                DDData.text = LevelList[i];
                DD.options.Add(DDData);
            }
            //默认显示第一个
            DD.captionText.text = LevelList[0];
            levelName = DD.options[0].text;
        }
        else
        {
            DD.captionText.text = "无存档";
            levelName = "";
        }
    }

    public void ChooseLevel()//选择level
    {
        // Copies the text of the option at DD.value into levelName for LoadLevel and DeleteLevel.
        levelName = DD.options[DD.value].text;
    }

    public Text LevelName;
    public Text MaxPrice;
    public Text MaxRoleNum;
    public void SaveLevel()
    {
        // All three fields must be filled; int.Parse throws on text that is not a whole number,
        // e.g. "10a".
        if (LevelName.text == "" || MaxPrice.text == "" || MaxRoleNum.text == "")
        {
            MenuController.Instance.SetTips("请输入完整信息");
            return;
        }
        // Both lists are cleared so that no entries from an earlier save stay mixed with this one.
        levelTest.RoleNameList.Clear();
        levelTest.Pos.Clear();
        // Only blue units are recorded; the name and limits are set even when there are none.
        levelTest.levelName = LevelName.text;
        levelTest.MaxPrice = int.Parse(MaxPrice.text);
        levelTest.MaxRoleNum = int.Parse(MaxRoleNum.text);
        for (int i = 0; i < 蓝队数组.Length; i++)
        {
            // Names and positions share index i; LevelPlaceRole reads them back in pairs and looks
            // each name up with RolePrefabList, so role.name must equal a prefab name.
            levelTest.RoleNameList.Add(蓝队数组[i].GetComponent<MainController>().role.name);
            levelTest.Pos.Add(蓝队数组[i].transform.position);
        }
        //存储文件
        ES3.Save(levelTest.levelName, levelTest, "Game/AllStar/PlayerLevelSave.es3");
        //关卡进入列表
        if (!LevelList.Contains(LevelName.text))
        {
            LevelList.Add(levelTest.levelName);
            ES3.Save("LevelList", LevelList, "Game/AllStar/PlayerLevelList.es3");
        }
        //刷新列表
        GetLevelList();
        CloseUI(关卡编辑界面);
    }
    public void LoadLevel()
    {
        if (levelName == "")
        {
            MenuController.Instance.SetTips("没有存档哦~~");
            return;
        }
        PoolManager.Instance.Clear();
        //删除当前场景红队单位
        if (Role.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so childCount stays the same during
            // the loop and the index reaches every child.
            for (int i = 0; i < Role.transform.childCount; i++)
            {
                Destroy(Role.transform.GetChild(i).gameObject);
            }
        }
        //删除当前场景其他物品
        if (Others.transform.childCount > 0)
        {
            for (int i = 0; i < Others.transform.childCount; i++)
            {
                Destroy(Others.transform.GetChild(i).gameObject);
            }
        }
        //再加载
        if (LevelList.Count > 0)
        {
            // If the chosen name has no stored key, levelLoad keeps whatever it held before.
            if (ES3.KeyExists(levelName, "Game/AllStar/PlayerLevelSave.es3"))
                levelLoad = ES3.Load<AllStarLevel>(levelName, "Game/AllStar/PlayerLevelSave.es3");
        }
        // LevelPlaceRole does nothing when isSandBox is set or levelLoad is null, so in that case
        // this load only empties the scene.
        LevelPlaceRole(levelLoad);
        CloseUI(关卡编辑界面);
    }
    public void DeleteLevel()
    {
        if (levelName == "")
        {
            MenuController.Instance.SetTips("没有存档哦~~");
            return;
        }
        // Removes the stored level and its list entry, saves the list, then rebuilds the dropdown,
        // which resets levelName to the first remaining name or "".
        ES3.DeleteKey(levelName, "Game/AllStar/PlayerLevelSave.es3");
        LevelList.Remove(levelName);
        ES3.Save("LevelList", LevelList, "Game/AllStar/PlayerLevelList.es3");
        //刷新
        GetLevelList();
    }

    private void LevelPlaceRole(AllStarLevel curLevel)
    {
        // The boolean test on a Unity object is false for null or a destroyed asset.
        if (isSandBox || !curLevel)
            return;
        // Totals restart at 0 and are summed from the level; only the red limits come from the
        // level, while blue returns to 50 and 9999.
        红队价格 = 0;
        蓝队价格 = 0;
        红队最大人数 = curLevel.MaxRoleNum;
        蓝队最大人数 = 50;
        红队最大价格 = curLevel.MaxPrice;
        蓝队最大价格 = 9999;
        for (int i = 0; i < curLevel.RoleNameList.Count; i++)
        {
            Vector3 pos = curLevel.Pos[i];
            // The same x rule as taps decides the side: entries A at (-3,0,0) with price 20 and B
            // at (4,0,0) with price 50 give 红队价格 20 and 蓝队价格 50. A name that matches no prefab
            // makes RolePrefabList return null and this line throw.
            if (pos.x < 0)
            {
                红队价格 = 红队价格 + RolePrefabList(curLevel.RoleNameList[i]).GetComponent<MainController>().role.价格;
                Instantiate(RolePrefabList(curLevel.RoleNameList[i]), pos, new Quaternion(0, 0, 0, 0), Role.transform);
            }
            else if (pos.x >= 0)
            {
                蓝队价格 = 蓝队价格 + RolePrefabList(curLevel.RoleNameList[i]).GetComponent<MainController>().role.价格;
                Instantiate(RolePrefabList(curLevel.RoleNameList[i]), pos, new Quaternion(0, 0, 0, 0), Role.transform);
            }
        }
    }

    #endregion

    public GameManagerConf gameManagerConf;
    public void GetGameManagerConf()
    {
        // Loads GameConf/GameManagerConf from Resources; PVZGameManager reads other fields of the
        // same asset.
        gameManagerConf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        ASGameMode = gameManagerConf.ASGameMode;
        levelStart = gameManagerConf.currASLevel;
    }

    private void DeleteColor()
    {
        // Runs every frame: the tool's button is green while its name is selected and white
        // otherwise.
        if (选中角色名称 == "删除")
        {
            删除按钮.GetComponent<Image>().color = Color.green;
        }
        else
        {
            删除按钮.GetComponent<Image>().color = Color.white;
        }
    }

    private void ControlColor()
    {
        if (选中角色名称 == "控制")
        {
            控制按钮.GetComponent<Image>().color = Color.green;
        }
        else
        {
            控制按钮.GetComponent<Image>().color = Color.white;
        }

        if (选中角色名称 == "控制2")
        {
            控制按钮2.GetComponent<Image>().color = Color.green;
        }
        else
        {
            控制按钮2.GetComponent<Image>().color = Color.white;
        }
    }


    #region 控制角色
    private void 技能显示冷却()
    {
        if (ControllRole1 && ControllRole1.GetComponent<MainController>().role_health_current > 0)
        {


            // Always walks six slots, so 技能按钮列表 needs at least six entries; slot i is shown only
            // when i is below the role's role_skill_cd_init_max count.
            for (int i = 0; i < 6; i++)
            {
                if (i < ControllRole1.GetComponent<MainController>().role_skill_cd_init_max.Count)
                {
                    技能按钮列表[i].SetActive(true);
                    if (ControllRole1.GetComponent<MainController>().role_skill_name.Count > i && ControllRole1.GetComponent<MainController>().role_skill_name[i] != "")
                    {
                        技能按钮列表[i].transform.GetChild(0).GetComponent<Text>().text = ControllRole1.GetComponent<MainController>().role_skill_name[i]; //名称
                    }

                    // A positive cooldown shows the overlay (child 1) and one decimal of time left
                    // (child 2), e.g. 2.46 shows "2.5".
                    if (ControllRole1.GetComponent<MainController>().role_skill_cd_current[i] > 0)
                    {
                        技能按钮列表[i].transform.GetChild(1).gameObject.SetActive(true); //图标
                        技能按钮列表[i].transform.GetChild(2).gameObject.SetActive(true); //冷却
                        技能按钮列表[i].transform.GetChild(2).GetComponent<Text>().text = ControllRole1.GetComponent<MainController>().role_skill_cd_current[i].ToString("F1");
                    }
                    else if (ControllRole1.GetComponent<MainController>().cant技能[i] || (ControllRole1.GetComponent<MainController>().沉默状态 && i >= 1))
                    {
                        技能按钮列表[i].transform.GetChild(1).gameObject.SetActive(true);//图标
                        技能按钮列表[i].transform.GetChild(2).gameObject.SetActive(false);//冷却
                    }
                    else
                    {
                        技能按钮列表[i].transform.GetChild(1).gameObject.SetActive(false);//图标
                        技能按钮列表[i].transform.GetChild(2).gameObject.SetActive(false);//冷却
                    }
                }
                else
                {
                    技能按钮列表[i].SetActive(false);
                }
            }
        }
        else
        {
            // With no controlled unit, or with one whose health is 0 or less, all six buttons are
            // hidden.
            for (int i = 0; i < 6; i++)
            {
                技能按钮列表[i].SetActive(false);
            }
        }
    }
    #endregion
    public void StartGame()
    {
        // Only MenuController's flag is set here; Update picks it up on its next frame.
        MenuController.Instance.StartGameBool = true;
        关卡管理按钮.SetActive(false);
        关卡编辑界面.SetActive(false);
    }
    #region UI
    public void OpenUI(GameObject curUI)
    {
        curUI.SetActive(true);
    }
    public void CloseUI(GameObject curUI)
    {
        curUI.SetActive(false);
    }
    #endregion
    #region 角色控制按钮
    public void DeleteRoleObj()
    {
        选中角色物体 = null;
        选中角色名称 = "删除";
    }

    public void ControlRoleObj()
    {
        选中角色物体 = null;
        选中角色名称 = "控制";
    }
    public void ControlRoleObj2()
    {
        选中角色物体 = null;
        选中角色名称 = "控制2";
    }
    public void 释放技能(int 技能序号)
    {
        // Numbers 1 to 5 call 技能1 to 技能5; any other number is ignored, as is any call without a
        // living ControllRole1.
        if (ControllRole1 && ControllRole1.GetComponent<MainController>().role_health_current > 0)
        {
            switch (技能序号)
            {
                case 1:
                    ControllRole1.GetComponent<MainController>().技能1();
                    break;
                case 2:
                    ControllRole1.GetComponent<MainController>().技能2();
                    break;
                case 3:
                    ControllRole1.GetComponent<MainController>().技能3();
                    break;
                case 4:
                    ControllRole1.GetComponent<MainController>().技能4();
                    break;
                case 5:
                    ControllRole1.GetComponent<MainController>().技能5();
                    break;
            }
        }

    }
    public Dropdown dpn;

    public void Drop_select(int n)
    {
        // Clears the selection, then uses the dropdown index plus one as the card level (index 0
        // gives level 1) and has the ScrollView on Sv regenerate its cards.
        选中角色物体 = null;
        选中角色名称 = "";
        card_role_level=dpn.value+1;
        Sv.transform.GetComponent<ScrollView>().card_role_level=dpn.value+1;
        Sv.transform.GetComponent<ScrollView>().GenerateCard();
    }
    #endregion


}

/*
 * Runs one battle character as a Unity component. Start and Update read MenuController's GameMode
 * and GameMode2 strings and branch into a per-mode setup and a per-frame routine. While the game
 * runs, the per-frame routine ticks skill cooldowns, calls the overridable 护甲与血量 and 攻击 hooks,
 * then re-derives status effects from effect child objects found by name. 攻击流程 is the shared
 * routine that picks 目标 with the nearest-target searches, fires the 技能N gates (which reach the
 * animator through 技能N命中), and moves toward the target by NavMeshAgent or MoveTowards. The damage,
 * heal and control helpers write armour, health and team fields directly on other characters'
 * MainController, spawn floating text through 伤害文字, and record damage totals and kills on both
 * sides. When AllStarGameManager names this object as a controlled role, keyboard and joystick
 * input replaces the automatic targeting branch.
 */
using System;
using System.Collections.Generic;
using System.Net.Mime;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Extends RoleAbilityController, whose inherited role_* stat fields and element flags are read and
/// written throughout. These include health, armour, the attack and cooldown lists, skill ranges,
/// speed and level. The searches and damage helpers call GetComponent&lt;MainController&gt;() on
/// team-array entries without a null check, so each non-null entry in those arrays must carry this
/// component.
/// </summary>
public class MainController : RoleAbilityController
{
    #region 工具属性and方法

    /// <summary>
    /// While false, the 全战 routine polls MenuController.Instance.StartGameBool every frame, and
    /// once it turns true that routine stops refreshing it. The PVZ and Sheep routines copy
    /// StartGameBool on every frame.
    /// </summary>
    public bool 游戏开始;
    /// <summary>
    /// Read by every mode routine to stop combat. No code in this class ever sets it to true.
    /// </summary>
    public bool 游戏结束;
        
    /// <summary>
    /// The Animator on child(0).child(0). Skill triggers 技能1..技能5 and the run and die bools are set
    /// on it, and 技能正在释放 reads its layer-0 state to decide whether a skill is still playing.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Used in this class only to switch gravity off in the PVZ, Sheep and 图鉴 setups.
    /// </summary>
    private Rigidbody rig;
    /// <summary>
    /// Set to true by 召唤衍生物 and 召唤复制体 on the object they spawn. When true, 分配阵营 keeps the 友方队名
    /// copied from the creator instead of choosing a team by x position. 死亡 and 移除 then update the
    /// creator's count and list.
    /// </summary>
    public bool 是否为衍生物;
    /// <summary>
    /// The spawning character, set by the 召唤 helpers. The cleanup in 死亡 and 移除 runs only while it
    /// still exists.
    /// </summary>
    public GameObject 创造者;
    /// <summary>
    /// Kept in step with 当前衍生物列表. The 召唤 helpers raise it, and a spawned object lowers it from its
    /// own 死亡 or 移除. Spawning stops once it reaches the cap the caller passes.
    /// </summary>
    public int 当前衍生物数量;
    /// <summary>
    /// Holds the live spawned objects. Entries are removed by the spawned objects themselves when
    /// they die or are removed.
    /// </summary>
    public List<GameObject> 当前衍生物列表 = new List<GameObject>();
    
    /// <summary>
    /// Reset to 1 in 通用初始化 and not read anywhere else in this class.
    /// </summary>
    public int 初始战吼次数;   
    /// <summary>
    /// Limits skill use to one firing per frame. Each running mode routine clears it at the top of
    /// the frame, and the first 技能N命中 that fires sets it. After that, later 技能N calls and the
    /// movement helpers see it set and return for the rest of the frame.
    /// </summary>
    public bool 本轮是否执行了动作;
    /// <summary>
    /// Follows whether a 时停特效 child exists, as set by 时停特效判定. While it is true, every mode routine
    /// skips 攻击, and 全战 also clears the nav path and stops the run animation.
    /// </summary>
    public bool 停止行动;
    /// <summary>
    /// Set to 1 in 通用初始化 and not changed anywhere else in this class.
    /// </summary>
    public int 阶段;
    /// <summary>
    /// The agent is fetched only in 全战初始化, so in PVZ, Sheep and 图鉴 it stays null. Calls on it
    /// therefore sit in 全战-mode branches or behind a null check.
    /// </summary>
    protected NavMeshAgent nav;

    /// <summary>
    /// Taken from MenuController in 通用初始化. Its position is sampled into 摄像机坐标 on each 全战 and PVZ
    /// frame.
    /// </summary>
    public Camera 主摄像机;
    /// <summary>
    /// The second camera object. 全战Update samples its position into 摄像机中心坐标, and 判断人物左右 uses the
    /// offset between the two positions to define left and right on screen.
    /// </summary>
    private GameObject 旋转摄像机;
    /// <summary>
    /// Main camera position sampled each frame. 判断人物左右 subtracts 摄像机中心坐标 from it.
    /// </summary>
    private Vector3 摄像机坐标;
    /// <summary>
    /// Sampled only in 全战Update. PVZ leaves it at its last or default value.
    /// </summary>
    private Vector3 摄像机中心坐标;
    /// <summary>
    /// Child(0).child(0), which holds the Animator. Its MeshRenderer gets the sorting order and the
    /// tint property block.
    /// </summary>
    protected GameObject Player;
    /// <summary>
    /// Child(0).child(1), the node where effect objects are parented. FindChild looks under the
    /// same path on any character, so this node is where status effects are detected.
    /// </summary>
    protected GameObject 角色动画栏;
    /// <summary>
    /// Child(1), the UI root. It holds one health-bar object per capacity, and 生命值条初始化 leaves just
    /// one of them active.
    /// </summary>
    protected GameObject 角色UI栏;
    /// <summary>
    /// The active health-bar object chosen by 生命值条初始化. Its children supply the bar sprites and the
    /// 等级 node.
    /// </summary>
    protected GameObject 角色生命值栏;
    /// <summary>
    /// The 等级 node under the chosen health bar. 人物等级星星 toggles its first two children by level.
    /// </summary>
    public GameObject 角色等级栏;
    /// <summary>
    /// Scene object named Role, found by name. The 召唤 helpers parent newly spawned characters under
    /// it.
    /// </summary>
    protected GameObject 角色列表物体;
    /// <summary>
    /// Scene object named Others, found by name. Bullets and drops are parented under it.
    /// </summary>
    protected GameObject 其余物体列表物体;

    /// <summary>
    /// The floating-text prefab, loaded from Resources in 通用初始化. 伤害文字 instantiates it, and the
    /// bullet helpers pass it to BulletController.
    /// </summary>
    public GameObject 伤害;
    /// <summary>
    /// The health bar's x scale at full health, captured once. 生命值 and 护甲 multiply it by a ratio,
    /// so a value of 0 (when the bar object was not found) shows nothing.
    /// </summary>
    private float 初始生命条长度;
    /// <summary>
    /// The health bar's y scale, captured once. The bars keep this height whatever the ratio.
    /// </summary>
    private float 初始生命条高度;
    /// <summary>
    /// Parent for sun objects made by 产生阳光. It is looked up only in PVZ初始化, so it is null in the
    /// other modes.
    /// </summary>
    private GameObject SunList;


    /// <summary>
    /// Not read in this class. The PVZ helpers take a parameter named 向左 that hides this field.
    /// </summary>
    public bool 向左;

    /// <summary>
    /// Read by the heal helpers on their targets, which skip a character whose flag is set.
    /// </summary>
    public bool die;

    /// <summary>
    /// Per-skill lists indexed 0..4 for 技能1..技能5; 技能目标初始化 creates six slots in each. A true entry
    /// here makes that 技能N return at once. A true entry in ignoreCD lets 技能N命中 fire past the
    /// cooldown and the busy checks, but only after 技能N's own gates have passed.
    /// </summary>
    public List<bool> cant技能 = new List<bool>();

    //忽略冷却
    public List<bool> ignoreCD = new List<bool>();
    
    //目标标识
    //临时目标
    public GameObject 目标;
    /// <summary>
    /// Fallback target. 攻击流程 fills it only under player control, using a search without the facing
    /// test, and clears it otherwise. 技能N and 攻击流程 use it when 目标 is empty.
    /// </summary>
    public GameObject 副目标;
    //是否存在特殊目标
    public List<bool> is特殊目标 = new List<bool>();    
    //特殊目标
    public List<GameObject> 特殊目标 = new List<GameObject>();
    /// <summary>
    /// Per-slot override targets. When is特殊目标[k] is true, skill k+1 aims at 特殊目标[k], or at 特殊副目标[k]
    /// if the first is gone, instead of 目标. Apart from adding the null slots, nothing in this class
    /// writes these lists.
    /// </summary>
    public List<GameObject> 特殊副目标 = new List<GameObject>();

    //是否在释放技能
    public bool skilling;
    //是否在释放Invoke性技能
    public bool isInvokeSkilling;
    
    AnimatorStateInfo curAnimInfo; //当前帧动作状态机信息
    AnimatorStateInfo lastAnimInfo; //上次帧动作状态机信息
    /// <summary>
    /// Scratch value for 技能正在释放, refreshed from animator layer 0 on each call.
    /// </summary>
    AnimatorStateInfo animatorInfo;

    /// <summary>
    /// Mirrors the last return value of 技能正在释放 so that it can be read as a field.
    /// </summary>
    public bool 技能在释放;

    #region 特效bool
    /// <summary>
    /// Per-frame flag that decides which status owns the tint. 特效数值判定 clears it, a check that
    /// applies a tint sets it, and later tinting checks see it set and skip. 正常状态判定 restores the
    /// plain look only if it is still false at the end.
    /// </summary>
    public bool effecting;
    /// <summary>
    /// Label of the last status applied this frame. 掉落Drop特效判定 tints drops blue when it reads 冰冻特效.
    /// </summary>
    public string effectName;
    /// <summary>
    /// Read by 伤害文字判定 together with healing. Neither flag is assigned in this class.
    /// </summary>
    public bool damageing;
    public bool healing;
    /// <summary>
    /// Set by 无敌特效判断. The damage, kill and control helpers check it on their target and skip a
    /// target that has it set.
    /// </summary>
    bool 无敌状态;
    /// <summary>
    /// Seconds accumulated while a burn applies. Each time it reaches 1 the burn deals one tick and
    /// it resets to 0; it is not cleared when the burn ends.
    /// </summary>
    float fireTime;
    /// <summary>
    /// While set, 恢复目标血量 and 恢复周围所有队友血量 skip this character. The armour restore helpers do not
    /// check it.
    /// </summary>
    bool 禁疗状态;
    /// <summary>
    /// True while a 沉默特效 child exists. 技能2..技能5 return early while it is set; 技能1 does not check
    /// it.
    /// </summary>
    public bool 沉默状态;
    #endregion
    
    #region 受伤变色参数
    float roleColorTime;
    //bool被点到
    bool roleColorTimeBool;
    #endregion

    #region 判断是否是否靠近敌人
    //没有被敌方包围则攻击
    public int GridIndex;  
    /// <summary>
    /// Set by 死亡 just before Destroy, so a second call in the same frame returns early. 特效数值判定 also
    /// stops on it.
    /// </summary>
    public bool isDead;
    //直线能否可以碰到
    public bool 直线上是否有障碍;
    //nav所需
    public NavMeshHit hit;
    #endregion
    
    #region 阵营列表
    /// <summary>
    /// Either 红队 or 蓝队, and the same string is used as the object's tag. 分配阵营 or PVZ分配阵营 assigns
    /// it, 召唤 copies it to spawned objects, and 控制对方 can overwrite it from another character.
    /// </summary>
    public string 友方队名;
    /// <summary>
    /// The opposite team name. 分配阵营, PVZ分配阵营 and 控制对方 always set it together with 友方队名.
    /// </summary>
    public string 敌方队名;
    //阵营区分
    public GameObject[] 红队数组;
    /// <summary>
    /// Read from MenuController each time the team lists are refreshed.
    /// </summary>
    public GameObject[] 蓝队数组;
    /// <summary>
    /// Points at whichever of MenuController's two arrays matches 友方队名. It is refreshed on each
    /// running frame, so characters added to or dropped from those arrays show up here on the next
    /// frame.
    /// </summary>
    public GameObject[] 友方数组;
    /// <summary>
    /// The other side's array. When it is empty, 攻击流程 does nothing that frame.
    /// </summary>
    public GameObject[] 敌方数组;
    #endregion

    #region 血条
    //朝向（1是右边，-1是左边）
    public float 朝向;
    //阵营固定长度时，自身离中轴距离
    public float 自身离中轴距离;
    //目标离中轴距离
    public float 目标离中轴距离;
    //临时生命值
    float 临时生命值;
    /// <summary>
    /// The current-health sprite under the chosen bar. 获得阵营人员 colours it by team on each refresh,
    /// and 生命值 scales it.
    /// </summary>
    public GameObject 当前生命值条;
    /// <summary>
    /// The delayed loss bar. 生命值 eases it toward current health.
    /// </summary>
    public GameObject 当前生命值损失条;
    /// <summary>
    /// The armour sprite. It is null in bar objects that have no armour twin.
    /// </summary>
    public GameObject 护甲条;
    #endregion

    #region 目标反馈
    //选中目标
    private GameObject 伤害选中目标;
    //受到普通技能伤害或命中时 反馈的技能序号
    protected int 伤害反馈技能序号;
    //造成总伤害
    public float 造成总伤害;
    //承受总伤害
    public float 承受总伤害;
    //击杀列表
    public List<string> killDic = new List<string>();
    //击杀者
    public GameObject 击杀者;
    #endregion

    #region PVZ参数
    /// <summary>
    /// PVZ lane 0..4, set by 获取所在行. It keeps its last value when the y position falls outside every
    /// band.
    /// </summary>
    public int 所在行;
    /// <summary>
    /// Boundary point at x = -100 on the current y and z. 僵尸普通移动 walks toward it when it has no
    /// target and 向左 is true.
    /// </summary>
    public Vector3 左边边界坐标;
    /// <summary>
    /// Boundary point at x = 100, used in the same way when 向左 is false.
    /// </summary>
    public Vector3 右边边界坐标;
    #endregion

    #region 控制参数
    /// <summary>
    /// Recomputed by IsControlling from both control slots on each 全战 frame. When true, 攻击流程 skips
    /// automatic skills and movement in favour of input.
    /// </summary>
    public bool isController;
    /// <summary>
    /// True when AllStarGameManager.ControllRole1 is this object. It selects the joystick and the
    /// F, G, H, R, T keys.
    /// </summary>
    public bool isController1;
    public bool isController2;
    /// <summary>
    /// Seconds accumulated by 计时器 on every 全战 and PVZ frame, whether or not the game has started.
    /// </summary>
    public float mainTime;
    #endregion

    protected void Awake()
    {

    }

    /// <summary>
    /// Chooses the setup for each mode after base.Start. Each 全战 submode and PVZ run 通用初始化 first,
    /// because the later steps use rig, 角色UI栏 and the cached hierarchy it prepares. 图鉴 skips it and
    /// only grabs the animator and hides the UI. A mode string that matches no case leaves the
    /// character without setup.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                通用初始化();
                switch (MenuController.Instance.GameMode2)
                {
                    case "原始":
                        全战初始化();
                        break;
                    case "ACT":
                        全战初始化();
                        break;
                    case "RTS":
                        全战初始化();
                        break;
                    case "Sheep":
                        Sheep初始化();
                        break;
                }

                break;
            case "PVZ":
                通用初始化();
                PVZ初始化();
                break;
            case "图鉴":
                图鉴初始化();
                break;
        }
    }
    
    /// <summary>
    /// Applies the same mode dispatch every frame. 图鉴 has no per-frame branch. 通用Update runs before
    /// the mode routine, so die and mainTime are up to date when that routine acts.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                通用Update();
                switch (MenuController.Instance.GameMode2)
                {
                    case "原始":
                        全战Update();
                        break;
                    case "ACT":
                        全战Update();
                        break;
                    case "RTS":
                        全战Update();
                        break;
                    case "Sheep":
                        SheepUpdate();
                        break;
                }
                break;
            case "PVZ":
                通用Update();
                PVZUpdate();
                break;
        }
    }
    
    /// <summary>
    /// Caches hierarchy references by fixed child index. The prefab therefore needs child(0) with
    /// at least two children and a child(1) UI root, or GetChild throws here.
    /// </summary>
    private void 通用初始化()
    {
        主摄像机 = MenuController.Instance.主摄像机;
        旋转摄像机 = MenuController.Instance.旋转摄像机;
        Player = transform.GetChild(0).GetChild(0).gameObject;
        角色动画栏 = transform.GetChild(0).GetChild(1).gameObject;
        角色UI栏 = transform.GetChild(1).gameObject;
        角色列表物体 = GameObject.Find("Role");
        其余物体列表物体 = GameObject.Find("Others");
        伤害 = Resources.Load("Prefabs/特效/伤害") as GameObject;
        anim = Player.GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();
        // Must follow the 角色UI栏 assignment, because it searches that object for the bar matching
        // role_health_init and role_has_armor.
        生命值条初始化();
        // For a character that was not spawned by another, 友方队名 is still empty at this point.
        // Neither team branch then matches, and the arrays stay unassigned until the first running
        // frame refreshes them.
        获得阵营人员();
        //技能数值变更
        初始战吼次数 = 1;
        
        本轮是否执行了动作 = false;
        阶段 = 1;

        // Creates the per-skill list slots that 技能1..技能5 index. A 技能N call before this runs would
        // throw on the empty lists.
        技能目标初始化();
    }

    /// <summary>
    /// Team first, so the tag and facing are set before navigation is configured.
    /// </summary>
    private void 全战初始化()
    {
        分配阵营();
        transform.GetComponent<NavMeshAgent>().enabled = true;
        // AI寻路初始化 reads nav, so this assignment must come first.
        nav = GetComponent<NavMeshAgent>();
        transform.GetComponent<NavMeshAgent>().enabled = true;
        AI寻路初始化();
    }
    
    /// <summary>
    /// PVZ characters take their team from the prefab tag rather than from their position, and they
    /// hide the UI bar.
    /// </summary>
    private void PVZ初始化()
    {
        rig.useGravity = false;         
        PVZ分配阵营();
        角色UI栏.SetActive(false);
        // Requires a scene object named SunList. If it is absent, GameObject.Find returns null and
        // the .gameObject access throws.
        SunList = GameObject.Find("SunList").gameObject;
        transform.Find("影子").gameObject.SetActive(true);
    }

    /// <summary>
    /// The team comes from position, as in 全战, but no NavMeshAgent is fetched, so movement goes
    /// through MoveTowards in 移动至角色.
    /// </summary>
    private void Sheep初始化()
    {
        rig.useGravity = false;
        分配阵营();
        transform.Find("影子").gameObject.SetActive(true);
        // With the collider off, the Sheep-mode physics ignores this character.
        gameObject.GetComponent<Collider>().enabled = false;
        gameObject.GetComponent<Collider>().enabled = false;
    }
    
    /// <summary>
    /// Used for viewing only. It caches the animator, turns gravity off and hides the UI, and there
    /// is no per-frame routine for this mode.
    /// </summary>
    private void 图鉴初始化()
    {
        Player = transform.GetChild(0).GetChild(0).gameObject;
        anim = Player.GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();
        角色UI栏 = transform.GetChild(1).gameObject;
        rig.useGravity = false;
        角色UI栏.SetActive(false);
    }
    
    /// <summary>
    /// Runs in every 全战 submode and in PVZ, before the mode's own routine.
    /// </summary>
    private void 通用Update()
    {
        // die follows health, so a character at 0 health is marked dead and one that revived is not.
        die = role_health_current <= 0;
        计时器();
    }
    
    /// <summary>
    /// Order matters. Cooldowns tick and 护甲与血量 runs before 攻击, so a skill can fire on the same
    /// frame its cooldown reaches zero. Status effects are re-read after 攻击, so a 时停 or freeze
    /// added this frame takes hold on the next frame.
    /// </summary>
    private void 全战Update()
    {
        // The camera positions must be fresh before 攻击 calls 面向目标, which relies on them through
        // 判断人物左右.
        摄像机坐标 = 主摄像机.transform.position;
        摄像机中心坐标 = 旋转摄像机.transform.position;
        if (游戏开始 && !游戏结束)
        {                     
            // Cleared each frame so that one new skill may fire this frame.
            本轮是否执行了动作 = false;         
            // Counts every cooldown down by this frame's deltaTime.
            role_skill_cd_current = 攻击间隔冷却(role_skill_cd_current);
            护甲与血量();
            if (role_health_current > 0 && !停止行动)
            {
                攻击();
            }     
            else
            {
                // While dead or stopped, clearing the path and the run bool stops the body from
                // sliding along its last path.
                nav.ResetPath();          
                anim.SetBool("run", false);
            }            
        }
        else
        {
            // Before the start and after the end, the plain tint and level outline are reapplied
            // every frame.
            正常状态(gameObject);
        }
        if (游戏开始)
        {
            // Team arrays and statuses are refreshed only after the game starts. Before that, 敌方数组
            // may still be unassigned.
            获得阵营人员();
            特效数值判定();
        }
        else
        {
            // Polled until it first reads true. After that this routine no longer refreshes it.
            游戏开始 = MenuController.Instance.StartGameBool;
        }
        // Runs whether or not the game has started, so the control flags are already set on the
        // first running frame.
        IsControlling();
    }

    private void PVZUpdate()
    {
        摄像机坐标 = 主摄像机.transform.position;
        游戏开始 = MenuController.Instance.StartGameBool;
        // The sorting order falls as y rises, so lower characters draw in front. For example, y =
        // 1.25 gives -(int)12.5 = -12.
        transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = -(int)(transform.position.y * 10);
        if (游戏开始 && !游戏结束)
        {
            本轮是否执行了动作 = false;
            role_skill_cd_current = 攻击间隔冷却(role_skill_cd_current);
            护甲与血量();
            if (role_health_current > 0 && !停止行动)
            {
                攻击();
            }
            // Unlike 全战, the team lookup, statuses and lane are refreshed only while the game
            // runs, and only after 攻击. The 所在行 that this frame's lane searches read is therefore
            // the value from last frame.
            PVZ获得阵营人员();
            特效数值判定();
            获取所在行(); 
        }
    }

    private void SheepUpdate()
    {
        游戏开始 = MenuController.Instance.StartGameBool;
        
        // The depth order is set only when child(0) has a child, since in this mode that child may
        // be absent.
        if (transform.GetChild(0).childCount > 0)
        {
            transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder = -(int)(transform.position.y * 10);
        }
        if (游戏开始 && !游戏结束)
        {
            // Sheep follows the same per-frame combat sequence as 全战 and PVZ.
            本轮是否执行了动作 = false;
            role_skill_cd_current = 攻击间隔冷却(role_skill_cd_current);
            护甲与血量();
            if (role_health_current > 0 && !停止行动)
            {
                攻击();
            }
            获得阵营人员();
            特效数值判定();
        }
    }
    
    /// <summary>
    /// Called on each running frame before 攻击, and empty here.
    /// </summary>
    public virtual void 护甲与血量()
    {
    }

    //攻击
    public virtual void 攻击()
    {

    }

    /// <summary>
    /// 技能目标初始化
    /// </summary>
    private void 技能目标初始化()
    {
        // Adds six slots to each list, although 技能1..技能5 use indices 0..4. Running this twice
        // would append six more slots rather than reset them.
        for (int i = 0; i < 6; i++)
        {
            cant技能.Add(false);
            ignoreCD.Add(false);
            is特殊目标.Add(false);
            特殊目标.Add(null);
            特殊副目标.Add(null);
        }
    }
    
    //攻击流程
    //目标类别 攻击类技能数 移动类型
    public void 攻击流程(string 目标类型, int 技能数, string 攻击距离)
    {
        // With an empty enemy array, no hook, targeting, skill or movement runs this frame.
        if (敌方数组.Length > 0)
        {
            //直接发动的技能
            战吼技能();
            //被动（先于技能判定）
            被动();
            //检测状态判定
            if (技能正在释放())
            {
                // skilling is recomputed once per frame from the animator. 技能N命中 reads this cached
                // value, not a fresh animator query.
                skilling = true;
            }
            else
            {
                skilling = false;
            }
            // 目标类型 picks the search. 非飞行 skips flying enemies, 飞行 takes any living enemy, and
            // 有攻击的队友 searches allies whose first attack is above 0.1. Any other string leaves 目标
            // and 副目标 as they were last frame.
            switch (目标类型)
            {
                case "非飞行":
                    //玩家操作时无需选择目标
                    if (!isController)
                    {
                        // AI characters ignore facing when they choose a target, so they can turn
                        // toward an enemy behind them.
                        目标 = 找到最近非飞行的敌人(敌方数组, false);
                        副目标 = null;
                    }
                    else
                    {
                        // Under player control, 目标 must be on the side currently faced. The
                        // nearest enemy in any direction is kept as the fallback.
                        目标 = 找到最近非飞行的敌人(敌方数组, true);
                        副目标 = 找到最近非飞行的敌人(敌方数组, false);
                    }

                    break;
                case "飞行":
                    //玩家操作时无需选择目标
                    if (!isController)
                    {
                        目标 = 找到最近的敌人(敌方数组, false);
                        副目标 = null;
                    }
                    else
                    {
                        目标 = 找到最近的敌人(敌方数组, true);
                        副目标 = 找到最近的敌人(敌方数组, false);
                    }

                    break;
                case "有攻击的队友":
                    if (!isController)
                    {
                        目标 = 找到最近有攻击的队友(友方数组, false);
                        副目标 = null;
                    }
                    else
                    {
                        目标 = 找到最近有攻击的队友(友方数组, true);
                        副目标 = 找到最近有攻击的队友(友方数组, false);
                    }

                    break;
            }
            //当前目标去世寻找下一个目标
            if (!目标)
            {
                // If the primary search found nothing, the fallback is promoted to 目标 for this
                // frame and for the 技能N calls below.
                if (副目标)
                {
                    目标 = 副目标;
                }
            }
            //玩家控制时不进行自动攻击
            if (!isController)
            {
                // Turns only toward a living target. A dead 目标 does not change facing.
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    面向目标(目标);
                }

                // While an animation state is still busy, neither skills nor movement are
                // attempted.
                if (!skilling)
                {
                    // Skills are tried from the highest number down. The first one that fires sets
                    // 本轮是否执行了动作, so the remaining calls return at once and higher-numbered skills
                    // take priority. A 技能数 outside 0..5 tries none.
                    switch (技能数)
                    {
                        case 0:
                            break;
                        case 1:
                            技能1();
                            break;
                        case 2:
                            技能2();
                            技能1();
                            break;
                        case 3:
                            技能3();
                            技能2();
                            技能1();
                            break;
                        case 4:
                            技能4();
                            技能3();
                            技能2();
                            技能1();
                            break;
                        case 5:
                            技能5();
                            技能4();
                            技能3();
                            技能2();
                            技能1();
                            break;
                    }
                }            

                // Movement happens only when there is a target and no skill is playing. 本轮是否执行了动作
                // is passed in, so a frame in which a skill fired does not move.
                if (目标 && !skilling)
                {
                    if (role_speed_current != 0)
                    {
                        switch (攻击距离)
                        {
                            // Max approaches to the largest skill range. FindListMax starts at 0,
                            // so non-positive ranges are ignored.
                            case "Max":                            
                                移动至角色(本轮是否执行了动作, 目标.transform.position, FindListMax(role_skill_dis_current), role_speed_current);                            
                                break;
                            case "Min":
                                // Min uses the smallest non-zero range. For example, ranges [0, 3,
                                // 1.5] leave minValue at 1.5. If every entry is 0 it stays 999, so
                                // the character moves only when farther than 999 units.
                                float minValue = 999;
                                for (int i = 0; i < role_skill_dis_current.Count; i++)
                                {
                                    if (role_skill_dis_current[i] != 0)
                                    {
                                        if (minValue > role_skill_dis_current[i])
                                        {
                                            minValue = role_skill_dis_current[i];
                                        }
                                    }
                                }

                                移动至角色(本轮是否执行了动作, 目标.transform.position, minValue, role_speed_current);
                                break;
                            // CanMove, and any unmatched value, make no movement call here.
                            case "CanMove":
                                break;
                            default:
                                break;
                        }
                    }
                    else if (role_speed_current == 0)
                    {
                        // A speed of exactly 0 makes the character stationary. 原始 drops its path,
                        // Sheep stops the run animation, and ACT, RTS and PVZ do nothing.
                        switch (MenuController.Instance.GameMode)
                        {
                            case("全战"):
                                switch (MenuController.Instance.GameMode2)
                                {
                                    case "原始":
                                        nav.ResetPath();
                                        anim.SetBool("run", false);
                                        break;
                                    case "ACT":
                                        break;
                                    case "RTS":
                                        break;
                                    case "Sheep":
                                        anim.SetBool("run", false);
                                        break;
                                }
                                break;
                            case "PVZ":
                                break;
                        }
                    }
                }
                else if (skilling)
                {
                    // While a skill plays, only 原始 has a NavMesh path to drop. Every submode stops
                    // the run animation.
                    if (MenuController.Instance.GameMode2 == "原始")
                    {
                        nav.ResetPath();
                    }
                    anim.SetBool("run", false);
                }               
            }
            else
            {
                // The joystick axes times speed times deltaTime give this frame's offset. For
                // example, Horizontal 0.5, speed 4 and a 0.02 s frame move x by 0.04.
                if (isController1)
                {
                    nav.ResetPath();
                    // Horizontal input also sets facing below. Vertical input only drives movement
                    // and the run animation.
                    float x = AllStarGameManager.Instance.joystick.Horizontal * Time.deltaTime * role_speed_current;
                    float y = AllStarGameManager.Instance.joystick.Vertical * Time.deltaTime * role_speed_current;                   
                    if (!skilling)
                    {
                        // The root moves in its local axes. Facing is applied by rotating
                        // child(0), not the root, so the movement direction does not flip with
                        // facing.
                        gameObject.transform.Translate(x, 0, y);
                        if (x > 0)
                        {
                            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
                            朝向 = 1;
                            anim.SetBool("run", true);
                        }
                        else if (x < 0)
                        {
                            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, -180, 0);
                            朝向 = -1;
                            anim.SetBool("run", true);
                        }
                        else if (y != 0)
                        {
                            anim.SetBool("run", true);
                        }
                        else
                        {
                            anim.SetBool("run", false);
                        }
                    }
                    else if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        面向目标(目标);
                    }
                    // Held-key checks, so holding a key fires the skill as soon as its gates and
                    // cooldown allow. F, G, H, R and T map to 技能1..技能5.
                    if (Input.GetKey(KeyCode.F))
                    {
                        技能1();
                    }

                    if (Input.GetKey(KeyCode.G))
                    {
                        技能2();
                    }

                    if (Input.GetKey(KeyCode.H))
                    {
                        技能3();
                    }

                    if (Input.GetKey(KeyCode.R))
                    {
                        技能4();
                    }

                    if (Input.GetKey(KeyCode.T))
                    {
                        技能5();
                    }
                }
                else if (isController2)
                {
                    // The player-2 branch. It drops the nav path like player 1 and reads the skill
                    // keys below.
                    nav.ResetPath();
                    float x = 0;
                    float y = 0;                   
                    if (!skilling)
                    {
                        gameObject.transform.Translate(x, 0, y);
                        if (x > 0)
                        {
                            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
                            朝向 = 1;
                            anim.SetBool("run", true);
                        }
                        else if (x < 0)
                        {
                            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, -180, 0);
                            朝向 = -1;
                            anim.SetBool("run", true);
                        }
                        else if (y != 0)
                        {
                            anim.SetBool("run", true);
                        }
                        else
                        {
                            anim.SetBool("run", false);
                        }
                    }
                    else if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        面向目标(目标);
                    }
                    if (Input.GetKey(KeyCode.J))
                    {
                        技能1();
                    }

                    if (Input.GetKey(KeyCode.K))
                    {
                        技能2();
                    }

                    if (Input.GetKey(KeyCode.L))
                    {
                        技能3();
                    }

                    if (Input.GetKey(KeyCode.U))
                    {
                        技能4();
                    }

                    if (Input.GetKey(KeyCode.I))
                    {
                        技能5();
                    }
                }
            }
        }
        else
        {
            // No agent is fetched in Sheep mode (its units move by MoveTowards).
            if (nav) nav.ResetPath();
            anim.SetBool("run", false);
        }
    }

    /// <summary>
    /// Gate for slot 0. It returns when a skill already fired this frame, the slot is blocked,
    /// there is no cooldown entry, or the 0.5 s Invoke lock is on. It then resolves the target and,
    /// unless distance checks are waived, requires the target to be alive and within
    /// role_skill_dis_current[0] before calling 技能1命中.
    /// </summary>
    public virtual void 技能1()
    {
        if (本轮是否执行了动作)
        {
            return;
        }

        //当该技能无法释放则不再为之释放技能
        if (cant技能[0])
        {
            return;
        }

        //若技能数小于1则跳过
        if (role_skill_cd_init_max.Count < 1)
        {
            return;
        }

        //避免Invoke技能过于频繁
        if (isInvokeSkilling)
        {
            return;
        }
        
        //切换目标
        GameObject 技能临时目标 = null;
        // A special target overrides 目标 for this slot only. If both special entries are gone the
        // skill gets null, and without the range waiver it then stops.
        if (is特殊目标[0])
        {
            if (特殊目标[0])
            {
                技能临时目标 = 特殊目标[0];
            }
            else if (!特殊目标[0] && 特殊副目标[0])
            {
                技能临时目标 = 特殊副目标[0];
            }
            else
            {
                技能临时目标 = null;
            }
        }
        else
        {
            技能临时目标 = 目标;
            if (!目标 && 副目标)
            {
                技能临时目标 = 副目标;
            }
        }

        // A true role_skill_ignore_dis_init[0] skips both the range and the alive checks, so 技能1命中
        // may receive a null or dead target. A list shorter than one entry means the checks apply.
        if (role_skill_ignore_dis_init.Count < 1 || !role_skill_ignore_dis_init[0])
        {
            // In 全战 原始, a blocked NavMesh line also fails this check, even when the target is
            // within range.
            if (!触发技能距离判断(技能临时目标, 0, role_skill_dis_current[0]))
            {
                return;
            }
            else
            {
                // Passing the range check implies the target exists, so this mainly rejects a
                // target whose health is at or below 0.
                if (!技能临时目标 || 技能临时目标.GetComponent<MainController>().role_health_current <= 0)
                {
                    return;
                }
            }
        }

        技能1命中(技能临时目标);
    }

    /// <summary>
    /// Slot-1 gate, following the same steps as 技能1 plus an early return while 沉默状态 is set. It
    /// needs at least two cooldown entries, and it indexes role_skill_dis_current[1] whenever range
    /// is checked.
    /// </summary>
    public virtual void 技能2()
    {
        if (本轮是否执行了动作)
        {
            return;
        }

        //当该技能无法释放则不再为之释放技能
        if (cant技能[1])
        {
            return;
        }

        //若技能数小于2则跳过
        if (role_skill_cd_init_max.Count < 2)
        {
            return;
        }

        //避免Invoke技能过于频繁
        if (isInvokeSkilling)
        {
            return;
        }

        //沉默不可释放
        if (沉默状态)
        {
            return;
        }
        
        //切换目标        
        GameObject 技能临时目标 = null;        
        if (is特殊目标[1])
        {
            if (特殊目标[1])
            {
                技能临时目标 = 特殊目标[1];
            }
            else if (!特殊目标[1] && 特殊副目标[1])
            {
                技能临时目标 = 特殊副目标[1];
            }
            else
            {
                技能临时目标 = null;
            }
        }
        else
        {
            技能临时目标 = 目标;
            if (!目标 && 副目标)
            {
                技能临时目标 = 副目标;
            }
        }

        if (role_skill_ignore_dis_init.Count < 2 || !role_skill_ignore_dis_init[1])
        {
            if (!触发技能距离判断(技能临时目标, 1, role_skill_dis_current[1]))
            {
                return;
            }
            else
            {
                if (!技能临时目标 || 技能临时目标.GetComponent<MainController>().role_health_current <= 0)
                {
                    return;
                }
            }
        }

        技能2命中(技能临时目标);
    }

    /// <summary>
    /// Slot-2 gate with the silence check. It needs three cooldown entries and a
    /// role_skill_dis_current[2] entry when range applies.
    /// </summary>
    public virtual void 技能3()
    {
        if (本轮是否执行了动作)
        {
            return;
        }

        //当该技能无法释放则不再为之释放技能
        if (cant技能[2])
        {
            return;
        }

        //若技能数小于3则跳过
        if (role_skill_cd_init_max.Count < 3)
        {
            return;
        }

        //避免Invoke技能过于频繁
        if (isInvokeSkilling)
        {
            return;
        }

        //沉默不可释放
        if (沉默状态)
        {
            return;
        }
        //切换目标
        GameObject 技能临时目标 = null;        
        if (is特殊目标[2])
        {
            if (特殊目标[2])
            {
                技能临时目标 = 特殊目标[2];
            }
            else if (!特殊目标[2] && 特殊副目标[2])
            {
                技能临时目标 = 特殊副目标[2];
            }
            else
            {
                技能临时目标 = null;
            }
        }
        else
        {
            技能临时目标 = 目标;
            if (!目标 && 副目标)
            {
                技能临时目标 = 副目标;
            }
        }

        if (role_skill_ignore_dis_init.Count < 3 || !role_skill_ignore_dis_init[2])
        {
            if (!触发技能距离判断(技能临时目标, 2, role_skill_dis_current[2]))
            {
                return;
            }
            else
            {
                if (!技能临时目标 || 技能临时目标.GetComponent<MainController>().role_health_current <= 0)
                {
                    return;
                }
            }
        }

        技能3命中(技能临时目标);
    }

    /// <summary>
    /// Slot-3 gate with the silence check. It needs four cooldown entries, and is特殊目标 must have a
    /// fourth slot, which 技能目标初始化 provides.
    /// </summary>
    public virtual void 技能4()
    {
        if (本轮是否执行了动作)
        {
            return;
        }

        //当该技能无法释放则不再为之释放技能
        if (cant技能[3])
        {
            return;
        }

        //若技能数小于4则跳过
        if (role_skill_cd_init_max.Count < 4)
        {
            return;
        }

        //避免Invoke技能过于频繁
        if (isInvokeSkilling)
        {
            return;
        }

        //沉默不可释放
        if (沉默状态)
        {
            return;
        }

        //切换目标
        GameObject 技能临时目标 = null;       
        if (is特殊目标[3])
        {
            if (特殊目标[3])
            {
                技能临时目标 = 特殊目标[3];
            }
            else if (!特殊目标[3] && 特殊副目标[3])
            {
                技能临时目标 = 特殊副目标[3];
            }
            else
            {
                技能临时目标 = null;
            }
        }
        else
        {
            技能临时目标 = 目标;
            if (!目标 && 副目标)
            {
                技能临时目标 = 副目标;
            }
        }

        if (role_skill_ignore_dis_init.Count < 4 || !role_skill_ignore_dis_init[3])
        {
            if (!触发技能距离判断(技能临时目标, 3, role_skill_dis_current[3]))
            {
                return;
            }
            else
            {
                if (!技能临时目标 || 技能临时目标.GetComponent<MainController>().role_health_current <= 0)
                {
                    return;
                }
            }
        }

        技能4命中(技能临时目标);
    }

    /// <summary>
    /// Slot-4 gate with the silence check. It needs five cooldown entries; the highest-numbered
    /// skill is tried first in 攻击流程.
    /// </summary>
    public virtual void 技能5()
    {
        if (本轮是否执行了动作)
        {
            return;
        }

        //当该技能无法释放则不再为之释放技能
        if (cant技能[4])
        {
            return;
        }

        //若技能数小于5则跳过
        if (role_skill_cd_init_max.Count < 5)
        {
            return;
        }

        //避免Invoke技能过于频繁
        if (isInvokeSkilling)
        {
            return;
        }

        //沉默不可释放
        if (沉默状态)
        {
            return;
        }

        //切换目标
        GameObject 技能临时目标 = null;        
        if (is特殊目标[4])
        {
            if (特殊目标[4])
            {
                技能临时目标 = 特殊目标[4];
            }
            else if (!特殊目标[4] && 特殊副目标[4])
            {
                技能临时目标 = 特殊副目标[4];
            }
            else
            {
                技能临时目标 = null;
            }
        }
        else
        {
            技能临时目标 = 目标;
            if (!目标 && 副目标)
            {
                技能临时目标 = 副目标;
            }
        }
        if (role_skill_ignore_dis_init.Count < 5 || !role_skill_ignore_dis_init[4])
        {
            if (!触发技能距离判断(技能临时目标, 4, role_skill_dis_current[4]))
            {
                return;
            }
            else
            {
                if (!技能临时目标 || 技能临时目标.GetComponent<MainController>().role_health_current <= 0)
                {
                    return;
                }
            }
        }
        技能5命中(技能临时目标);
    }

    /// <summary>
    /// Fires when the cooldown has run out, nothing fired this frame and no skill is playing, or
    /// whenever ignoreCD[0] is set. On firing it latches the frame, starts the 0.5 s lock, makes
    /// the chosen target the new 目标 and triggers animation 技能1. It then restarts the cooldown from
    /// role_skill_cd_init_max[0], which 冰冻判定 doubles while frozen.
    /// </summary>
    public virtual void 技能1命中(GameObject 技能临时目标)
    {
        if ((role_skill_cd_current[0] <= 0 && !本轮是否执行了动作 && !skilling) || ignoreCD[0])
        {
            本轮是否执行了动作 = true;
            isInvokeSkilling = true;
            // Invoke finds SetIsInvokeSkilling by its name string, so renaming that method would
            // leave the lock permanently on. Until it runs 0.5 s later, every 技能N gate returns
            // early, even across frames.
            Invoke("SetIsInvokeSkilling", 0.5f);
            目标 = 技能临时目标;
            anim.SetTrigger("技能1");
            // The cooldown restarts from the current maximum. For example, a maximum of 2 with a
            // 0.02 s frame reaches 0 after 100 frames.
            role_skill_cd_current[0] = role_skill_cd_init_max[0];
        }
    }

    /// <summary>
    /// The slot-1 counterpart of 技能1命中. It triggers 技能2 and restarts role_skill_cd_current[1].
    /// </summary>
    public virtual void 技能2命中(GameObject 技能临时目标)
    {
        if ((role_skill_cd_current[1] <= 0 && !本轮是否执行了动作 && !skilling) || ignoreCD[1])
        {
            本轮是否执行了动作 = true;
            isInvokeSkilling = true;
            Invoke("SetIsInvokeSkilling", 0.5f);
            目标 = 技能临时目标;
            anim.SetTrigger("技能2");
            role_skill_cd_current[1] = role_skill_cd_init_max[1];
        }
    }

    /// <summary>
    /// The slot-2 counterpart. It triggers 技能3 and restarts role_skill_cd_current[2].
    /// </summary>
    public virtual void 技能3命中(GameObject 技能临时目标)
    {
        if ((role_skill_cd_current[2] <= 0 && !本轮是否执行了动作 && !skilling) || ignoreCD[2])
        {
            本轮是否执行了动作 = true;
            isInvokeSkilling = true;
            Invoke("SetIsInvokeSkilling", 0.5f);
            目标 = 技能临时目标;
            anim.SetTrigger("技能3");
            role_skill_cd_current[2] = role_skill_cd_init_max[2];
        }
    }

    /// <summary>
    /// The slot-3 counterpart. It triggers 技能4 and restarts role_skill_cd_current[3].
    /// </summary>
    public virtual void 技能4命中(GameObject 技能临时目标)
    {
        if ((role_skill_cd_current[3] <= 0 && !本轮是否执行了动作 && !skilling) || ignoreCD[3])
        {
            本轮是否执行了动作 = true;
            isInvokeSkilling = true;
            Invoke("SetIsInvokeSkilling", 0.5f);
            目标 = 技能临时目标;
            anim.SetTrigger("技能4");
            role_skill_cd_current[3] = role_skill_cd_init_max[3];
        }
    }

    /// <summary>
    /// The slot-4 counterpart. It triggers 技能5 and restarts role_skill_cd_current[4].
    /// </summary>
    public virtual void 技能5命中(GameObject 技能临时目标)
    {
        if ((role_skill_cd_current[4] <= 0 && !本轮是否执行了动作 && !skilling) || ignoreCD[4])
        {
            本轮是否执行了动作 = true;
            isInvokeSkilling = true;
            Invoke("SetIsInvokeSkilling", 0.5f);
            目标 = 技能临时目标;
            anim.SetTrigger("技能5");
            role_skill_cd_current[4] = role_skill_cd_init_max[4];
        }
    }

    /// <summary>
    /// Empty override point. Nothing in this class calls the 技能N攻击 methods.
    /// </summary>
    public virtual void 技能1攻击()
    {
    }

    public virtual void 技能2攻击()
    {
    }

    public virtual void 技能3攻击()
    {
    }

    public virtual void 技能4攻击()
    {
    }

    public virtual void 技能5攻击()
    {

    }

    /// <summary>
    /// Called by 攻击流程 on each frame that has enemies, after 战吼技能 and before the busy check.
    /// </summary>
    public virtual void 被动()
    {
    }

    /// <summary>
    /// 特殊技能，一般在等级升级时使用
    /// </summary>
    protected void 技能CD置0()
    {
        // Zeroing makes every skill ready at its next gate check. The values then keep falling
        // below zero, because 攻击间隔冷却 subtracts deltaTime without a floor.
        for (int i = 0; i < role_skill_cd_current.Count; i++)
        {
            role_skill_cd_current[i] = 0;
        }
    }

    #region 动作及技能判定
    /// <summary>
    /// 判断技能是否在释放，用于普通技能的攻击间隔
    /// </summary>
    /// <returns>bool是否在攻击 </returns>
    protected bool 技能正在释放()
    {
        animatorInfo = anim.GetCurrentAnimatorStateInfo(0);
        // Busy only while one of these seven named states is below 99 % of its normalized time.
        // For example, 0.5 counts as busy and 0.995 does not. Any other state counts as idle.
        if (animatorInfo.IsName("技能1") || animatorInfo.IsName("技能2") || animatorInfo.IsName("技能3")
            || animatorInfo.IsName("技能4") || animatorInfo.IsName("技能5") || animatorInfo.IsName("战吼")
            || animatorInfo.IsName("亡语"))
        {
            //动画是否浏览完毕
            if (animatorInfo.normalizedTime < 0.99f)
            {
                技能在释放 = true;
                return true;
            }
        }
        技能在释放 = false;
        return false;
    }
    #endregion
    
    /// <summary>
    /// 用于避免Invoke技能过于频繁
    /// </summary>
    private void SetIsInvokeSkilling()
    {
        // Called by Invoke 0.5 s after a skill fires, and it releases the lock that every 技能N gate
        // checks.
        isInvokeSkilling = false;
    }

    #region 特效
    /// <summary>
    /// Spawns an effect at the target's child(0).child(0), offset by a random x in ±0.1, and
    /// parents it under child(0).child(1). The status checks match by object name, and the object
    /// is renamed to the prefab's name, so the prefab's name decides which status detects it. 特效名称
    /// goes only to TempEffect.
    /// </summary>
    protected void 生成特效(GameObject 目标, string 特效名称, float 持续时长, GameObject 临时特效预制体, float speed)
    {
        GameObject tempObj = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), 0f, 0f), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));        
        tempObj.GetComponent<TempEffect>().特效名称 = 特效名称;        
        tempObj.GetComponent<TempEffect>().持续时长 = 持续时长;
        tempObj.GetComponent<TempEffect>().创建者 = gameObject;
        tempObj.GetComponent<TempEffect>().speed = speed;
        tempObj.name = 临时特效预制体.name;
    }

    /// <summary>
    /// Spawns nothing when the target already holds a 时停特效 created by this character. Repeated
    /// casts from one caster therefore do not stack, but casts from different casters do.
    /// </summary>
    protected void 生成时停特效(GameObject 目标, float 持续时长, GameObject 临时特效预制体, float speed)
    {
        if (FindChildWithFather(目标, "时停特效", gameObject) == 0)
        {
            GameObject tempObj = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), 0f, 0f), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));           
            tempObj.GetComponent<TempEffect>().特效名称 = "时停特效";            
            tempObj.GetComponent<TempEffect>().持续时长 = 持续时长;
            tempObj.GetComponent<TempEffect>().创建者 = gameObject;
            tempObj.GetComponent<TempEffect>().speed = speed;
            tempObj.name = 临时特效预制体.name;
        }
    }

    /// <summary>
    /// Uses the same one-per-caster check, but for 攻击力增益特效, with a wider ±0.5 x offset. The prefab
    /// must carry AttackIncrease, whose factor 攻击力数值判定 multiplies in.
    /// </summary>
    protected void 生成攻击力增益特效(GameObject 目标, float 持续时长, GameObject 临时特效预制体, 
        float 攻击力增益, float speed)
    {
        if (FindChildWithFather(目标, "攻击力增益特效", gameObject) == 0)
        {
            GameObject tempObj = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0f, 0f), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));
            tempObj.GetComponent<TempEffect>().特效名称 = "攻击力增益特效";            
            tempObj.GetComponent<TempEffect>().持续时长 = 持续时长;
            tempObj.GetComponent<TempEffect>().创建者 = gameObject;
            tempObj.GetComponent<AttackIncrease>().攻击力增益 = 攻击力增益;
            tempObj.GetComponent<TempEffect>().speed = speed;
            tempObj.name = 临时特效预制体.name;
        }
    }

    /// <summary>
    /// Spawns a freeze effect on every call, with no per-caster check, so repeated calls add
    /// further copies.
    /// </summary>
    protected void 生成冰冻特效(GameObject 目标, float 持续时长, GameObject 临时特效预制体, float 攻击力增益, float speed)
    {       
        GameObject tempObj = Instantiate(临时特效预制体, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0f, 0f), 目标.transform.rotation, 目标.transform.GetChild(0).GetChild(1));
        tempObj.GetComponent<TempEffect>().特效名称 = "冰冻特效";        
        tempObj.GetComponent<TempEffect>().持续时长 = 持续时长;
        tempObj.GetComponent<TempEffect>().创建者 = gameObject;
        tempObj.GetComponent<TempEffect>().speed = speed;
        tempObj.name = 临时特效预制体.name;
    }
    #endregion

    #region　特效数值判定    
    /// <summary>
    /// Re-derives every status from the effect children each frame instead of tracking durations,
    /// so destroying a child ends its status on the next pass. A dead character returns early and
    /// keeps its last flags and speeds.
    /// </summary>
    protected void 特效数值判定()
    {
        if (isDead || role_health_current <= 0)
        {
            return;
        }
        // Cleared before the checks, so the first tinting check to run this frame can claim the
        // tint.
        effecting = false;
        //无敌
        无敌特效判断();
        //沉默
        沉默特效判定();
        //禁疗
        禁疗特效判断();
        //时停
        时停特效判定();       
        //攻击力判定
        攻击力数值判定();
        //火焰判定
        火焰判定();
        //冰冻判定
        冰冻判定();
        //全战
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // The damage and heal tint applies only in 全战. PVZ reaches 正常状态判定 without it.
                伤害文字判定();
                break;
            case "PVZ":
                
                break;
        }    
        // Runs last, so the plain look is restored only when no check claimed the tint this frame.
        正常状态判定();
    }

    /// <summary>
    /// Only applies when no earlier check claimed the tint. damageing tints red, healing only
    /// relabels, and when both are set the healing label is the one left.
    /// </summary>
    protected void 伤害文字判定()
    {
        if (!effecting)
        {
            if (damageing)
            {
                effecting = true;
                受伤状态(gameObject);
                effectName = "受伤状态";
            }
            if (healing)
            {
                effecting = true;
                effectName = "治疗状态";
            }
        }

    }

    /// <summary>
    /// Detects invulnerability by counting 无敌特效 children. It only re-evaluates when effecting is
    /// still false at this point in the sequence.
    /// </summary>
    protected void 无敌特效判断()
    {
        if (!effecting)
        {       
            if (FindChild(gameObject, "无敌特效") > 0)
            {
                effecting = true;
                无敌状态 = true;
                effectName = "无敌特效";
            }
            else
            {
                effecting = false;
                无敌状态 = false;
            }
        }
    }

    protected void 时停特效判定()
    {

        // Runs regardless of effecting, so the stop applies even while another status owns the
        // tint.
        if (FindChild(gameObject, "时停特效") > 0)
        {
            停止行动 = true;
            effectName = "时停特效";
        }
        else
        {
            停止行动 = false;
        }
        
    }

    /// <summary>
    /// Rebuilds current attack from init on each pass, then multiplies by the factor of each
    /// 攻击力增益特效 child, capped at three times init. For example, init 10 with two 1.5 buffs gives 15
    /// and then 22.5. A third buff would make 33.75, which the cap cuts to 30.
    /// </summary>
    protected void 攻击力数值判定()
    {
        // With no effect children at all, the else branch resets attack to init in the same way.
        if (角色动画栏.transform.childCount > 0)
        {
            for (int i = 0; i < role_attack_current.Count; i++)
            {
                role_attack_current[i] = role_attack_init[i];
            }            
            for (int i = 0; i < 角色动画栏.transform.childCount; i++)
            {
                if (角色动画栏.transform.GetChild(i).name == "攻击力增益特效")
                {
                    for (int j = 0; j < role_attack_current.Count; j++)
                    {
                        // Values of 0 and exactly 0.1 are never scaled. Elsewhere 0.1 marks a
                        // non-damaging attack that shows empty text.
                        if (role_attack_init[j] != 0.1f && role_attack_init[j] != 0)
                        {
                            role_attack_current[j] = role_attack_current[j] * 角色动画栏.transform.GetChild(i).GetComponent<AttackIncrease>().攻击力增益;
                            // The cap is checked after each multiply, so the order of the buffs
                            // does not change the final capped value.
                            if (role_attack_current[j] > role_attack_init[j] * 3)
                            {
                                role_attack_current[j] = role_attack_init[j] * 3;
                            }
                        }
                    }
                    effectName = "攻击力增益特效";
                }
            }
        }
        else
        {
            for (int i = 0; i < role_attack_current.Count; i++)
            {
                role_attack_current[i] = role_attack_init[i];
            }
        }
    }

    protected void 冰冻判定()
    {
        // Ice-element characters return before any change, so neither the slowdown nor the restore
        // below runs for them.
        if (is冰系)
        {
            return;
        }
        // Applies only when no earlier check claimed the tint. The animation runs at half speed,
        // the cooldown maxima double from role_skill_cd_init, and movement speed halves.
        if (FindChild(gameObject, "冰冻特效") > 0 && !effecting)
        {

            anim.speed = 0.5f;
            for (int i = 0; i < role_skill_cd_current.Count; i++)
            {
                // For example, an init cooldown of 2 s becomes a 4 s maximum. A countdown already
                // running is not changed until that skill next fires.
                role_skill_cd_init_max[i] = role_skill_cd_init[i] * 2;
                role_speed_current = role_speed_init * 0.5f;
            }     
            冰冻状态(gameObject);
            effecting = true;
            effectName = "冰冻特效";
        }
        else
        {
            // Every other pass restores 1x animation speed, the init cooldown maxima and the init
            // movement speed. Any other change to these values is overwritten for a non-ice
            // character that has at least one cooldown entry.
            anim.speed = 1f;
            for (int i = 0; i < role_skill_cd_current.Count; i++)
            {
                role_skill_cd_init_max[i] = role_skill_cd_init[i];
                role_speed_current = role_speed_init;
            }            
        }
    }

    protected void 火焰判定()
    {
        // Water and fire elements are immune to burning.
        if (is水系 || is火系)
        {
            return;
        }

        float 火焰伤害 = 2;
        // Grass and ice take double damage, 4 per tick instead of 2.
        if (is草系 || is冰系)
        {
            火焰伤害 *= 2;
        }

        // Ticks only while a 火焰特效 child exists and no earlier check claimed the tint this frame.
        if (FindChild(gameObject, "火焰特效") > 0 && !effecting)
        {
            // FindChildGameObjectWithName returns the last matching child, so the creator of that
            // burn gets credit for the damage and any kill.
            if (FindChildGameObjectWithName(角色动画栏, "火焰特效"))
            {
                GameObject 创建者 = FindChildGameObjectWithName(角色动画栏, "火焰特效").GetComponent<TempEffect>().创建者;
                受伤状态(gameObject);
                effecting = true;
                effectName = "火焰特效";
                // fireTime advances only on burning frames and is not cleared when the burn ends,
                // so a partial second carries over to the next burn.
                fireTime += Time.deltaTime;
                if (fireTime >= 1)
                {
                    fireTime = 0;
                    float 火焰伤害临时数值 = 0;
                    // Armour takes the tick while it is above 0 and role_has_armor is set;
                    // otherwise health takes it. The reported amount is capped at what remained,
                    // so 1 health left reports 1 while health drops by the full tick.
                    if (role_health_current > 0 && role_armor_current > 0 && role_has_armor)
                    {
                        火焰伤害临时数值 = Mathf.Min(role_armor_current, 火焰伤害);
                        role_armor_current -= 火焰伤害;
                    }
                    else if (role_health_current > 0)
                    {
                        火焰伤害临时数值 = Mathf.Min(role_health_current, 火焰伤害);
                        role_health_current -= 火焰伤害;
                    }
                    // Credits 创建者 through 伤害反馈, which also runs this character's 受到伤害 hook. The
                    // dealt total is skipped if 创建者 is gone.
                    伤害反馈(创建者, 火焰伤害临时数值);
                    伤害文字(gameObject, 火焰伤害临时数值, 0, false, 0);
                    // The burn's creator gets the kill entry, and this character records it as
                    // 击杀者.
                    if (role_health_current <= 0 && 创建者)
                    {
                        创建者.GetComponent<MainController>().killDic.Add(name);
                        击杀者 = 创建者;
                    }
                }
            }
        }
    }

    protected void 禁疗特效判断()
    {
        // Counts 禁疗特效 children on each pass and sets 禁疗状态, which the heal helpers read on this
        // character.
        if (FindChild(gameObject, "禁疗特效") > 0)
        {
            effecting = true;
            禁疗状态 = true;
            effectName = "禁疗特效";
        }
        else
        {
            effecting = false;
            禁疗状态 = false;
        }
    }

    protected void 沉默特效判定()
    {
        // Does not touch effecting, so silence never changes the tint.
        if (FindChild(gameObject, "沉默特效") > 0)
        {
            沉默状态 = true;
        }
        else
        {
            沉默状态 = false;
        }
    }

    protected void 正常状态判定()
    {

        // Restores the plain tint only when no status claimed the frame.
        if (!effecting)
        {
            正常状态(gameObject);
            effectName = "正常状态";
        }
              
    }

    /// <summary>
    /// The tint goes through a MaterialPropertyBlock, so the material asset itself is left
    /// unchanged. Each call builds a fresh block, which replaces any properties previously set on
    /// that renderer through a block.
    /// </summary>
    protected void 正常状态(GameObject 目标)
    {
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        mpb.SetColor("_FillColor", Color.white);
        mpb.SetFloat("_FillPhase", 0);
        mpb = 人物等级颜色(mpb);       
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(mpb);
    }

    /// <summary>
    /// Red fill at phase 0.5, with the level outline added. The damage and burn checks call it.
    /// </summary>
    protected void 受伤状态(GameObject 目标)
    {
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        mpb.SetColor("_FillColor", Color.red);
        mpb.SetFloat("_FillPhase", 0.5f);
        mpb = 人物等级颜色(mpb);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(mpb);
    }

    /// <summary>
    /// Blue fill at phase 0.5, used by 冰冻判定.
    /// </summary>
    protected void 冰冻状态(GameObject 目标)
    {
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        mpb.SetColor("_FillColor", Color.blue);
        mpb.SetFloat("_FillPhase", 0.5f);
        mpb = 人物等级颜色(mpb);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(mpb);
    }
    #endregion
    
    //设置变色
    private MaterialPropertyBlock 人物等级颜色(MaterialPropertyBlock mpb)
    {
        // Level 1 sets a zero-width white outline. Levels 2 and 3 set only the outline colour, so
        // their width comes from the material. Any other level adds nothing.
        switch (role_level)
        {
            case 1:
                mpb.SetColor("_OutlineColor", Color.white);
                mpb.SetFloat("_OutlineWidth", 0);
                mpb.SetFloat("_ThresholdEnd", 1);
                break;
            case 2:
                mpb.SetColor("_OutlineColor", new Color(0.5f, 0, 0.5f));
                break;
            case 3:
                mpb.SetColor("_OutlineColor", new Color(1, 0.5f, 0));
                break;
        }
        return mpb;
    }

    #region 音频
    public void PlayAudio(AudioClip clip)
    {
        // Passes the clip to AudioManager's effect channel.
        AudioManager.Instance.PlayEFAudio(clip);
    } 
    #endregion




    /// <summary>
    /// Guarded by isDead, so a second call is ignored. In PVZ it frees its grid cell at GridIndex,
    /// and a spawned character lowers its creator's count and list. 亡语 then runs before Destroy.
    /// Destroy completes at the end of the frame, so the object stays reachable until then.
    /// </summary>
    public void 死亡()
    {
        if (isDead)
        {
            return;
        }

        switch (MenuController.Instance.GameMode)
        {
            case "PVZ":
                // Uses GridIndex as set for this character. In PVZ a wrong index would free
                // another cell.
                GridManager.instance.GridList[GridIndex].HavePlant = false;
                GridManager.instance.GridList[GridIndex].Plant.Remove(gameObject);
                break;
        }
        if (是否为衍生物)
        {
            if (创造者)
            {
                创造者.GetComponent<MainController>().当前衍生物数量--;
                创造者.GetComponent<MainController>().当前衍生物列表.Remove(gameObject);
            }            
        }
        // 亡语 runs before isDead is set. A 死亡 call made from inside 亡语 would therefore pass the
        // guard again.
        亡语();
        isDead = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// Empty hook, called once from 死亡 before Destroy.
    /// </summary>
    public virtual void 亡语()
    {
    }

    public virtual void 触发亡语()
    {
    }

    /// <summary>
    /// Applies the same grid and creator cleanup as 死亡, but without the isDead guard and without
    /// calling 亡语. The character is removed without its death hook.
    /// </summary>
    public void 移除()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "PVZ":
                GridManager.instance.GridList[GridIndex].HavePlant = false;
                GridManager.instance.GridList[GridIndex].Plant.Remove(gameObject);
                break;
        }
        if (是否为衍生物)
        {
            if (创造者)
            {
                创造者.GetComponent<MainController>().当前衍生物数量--;
                创造者.GetComponent<MainController>().当前衍生物列表.Remove(gameObject);
            }          
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Called by 攻击流程 on each frame that has enemies. Any limit on how often it acts has to be kept
    /// by the override.
    /// </summary>
    public virtual void 战吼技能()
    {

    }

    /// <summary>
    /// Subtracts deltaTime from every entry in place and returns the same list, which the caller
    /// assigns back to the field. Values keep falling below 0, and the readiness test of less than
    /// or equal to 0 accepts that.
    /// </summary>
    protected List<float> 攻击间隔冷却(List<float> role_skill_cd_current)
    {
        for (int i = 0; i < role_skill_cd_current.Count; i++)
        {
            role_skill_cd_current[i] -= Time.deltaTime;
        }
        return role_skill_cd_current;
    }
    
    #region 工具
    /// <summary>
    /// 掉落物生成
    /// </summary>
    /// <param name="临时预制体">要生成的预制体</param>
    /// <param name="临时预制体生成点">要生成的坐标点</param>
    protected void Drop(GameObject 临时预制体, GameObject 临时预制体生成点)
    {
        // A reused pooled object does not get Unity's Start again, so Drop.Start is called
        // explicitly here to re-initialise it.
        GameObject 当前衍生物 = PoolManager.Instance.GetObj(临时预制体);
        当前衍生物.transform.SetParent(其余物体列表物体.transform);
        当前衍生物.transform.position = 临时预制体生成点.transform.position;
        当前衍生物.GetComponent<Drop>().Start();
        当前衍生物.name = 临时预制体.name;
        当前衍生物.GetComponent<Drop>().dropSet = transform.position;
        // The drop takes this character's sorting order, so it layers with its owner.
        当前衍生物.GetComponent<Drop>().sort = transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().sortingOrder;
        掉落Drop特效判定(当前衍生物);
        // Facing is copied only for 朝向 of 1 or -1. Any other value keeps the pooled object's
        // previous rotation.
        if (朝向 == 1)
        {
            当前衍生物.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else if (朝向 == -1)
        {
            当前衍生物.transform.localEulerAngles = new Vector3(0, -180, 0);
        }
    }

    private void 掉落Drop特效判定(GameObject 当前衍生物)
    {
        // Drops from a frozen character are tinted blue, and all others white.
        if (effectName == "冰冻特效")
        {
            当前衍生物.GetComponent<SpriteRenderer>().color = Color.blue;
        }
        else
        {
            当前衍生物.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
    #endregion

    #region 获取阵营列表      
    protected void AI寻路初始化()
    {
        // Speed is copied once here. 移动至角色 refreshes nav.speed before each SetDestination, so
        // freeze slowdowns take effect.
        nav.speed = role_speed_current;
        // Fixed acceleration for every character.
        nav.acceleration = 20;
        nav.isStopped = false;
    }

    /// <summary>
    /// 判断NavMesh直线上是否有障碍物，用于阻挡或者打不到目标时发现目标
    /// </summary>
    /// <param name="临时目标"></param>
    /// <returns></returns>
    protected bool 判断直线上是否有障碍(GameObject 临时目标)
    {
        // An agent that is not on the NavMesh reports no obstacle, leaving 直线上是否有障碍 at its
        // previous value.
        if (!nav.isOnNavMesh)
        {
            return false;
        }
        if (临时目标)
        {
            // NavMeshAgent.Raycast traces along the mesh toward a point 0.6 above the target and
            // returns true when it meets a mesh boundary first. The result is stored for 移动至角色.
            直线上是否有障碍 = nav.Raycast(临时目标.transform.position + new Vector3(0, 0.6f, 0), out hit);

            return 直线上是否有障碍;
        }
        else
        {
            直线上是否有障碍 = false;
            return false;
        }
    }

    /// <summary>
    /// 判断人物等级，决定人物等级的星星个数和颜色
    /// </summary>
    private void 人物等级星星()
    {
        // Needs 角色生命值栏 already chosen, since it searches that object for 等级.
        角色等级栏 = FindChildGameObjectWithName(角色生命值栏, "等级");
        // The first child shows at level 2 and the second at level 3, and both are hidden at level
        // 1. Other levels leave the prefab's settings.
        switch (role_level)
        {
            case 1:
                角色等级栏.transform.GetChild(0).gameObject.SetActive(false);
                角色等级栏.transform.GetChild(1).gameObject.SetActive(false);
                break;
            case 2:
                角色等级栏.transform.GetChild(0).gameObject.SetActive(true);
                角色等级栏.transform.GetChild(1).gameObject.SetActive(false);
                break;
            case 3:
                角色等级栏.transform.GetChild(0).gameObject.SetActive(false);
                角色等级栏.transform.GetChild(1).gameObject.SetActive(true);
                break;
        }
    }
    
    /// <summary>
    /// For characters that were not spawned, x of 0 or less joins 红队 and x above 0 joins 蓝队, so x =
    /// 0 is red. Spawned characters keep the team copied from their creator. The tag is set to the
    /// team name, and 蓝队 also sets child(0)'s rotation.
    /// </summary>
    private void 分配阵营()
    {
        if (!是否为衍生物)
        {
            if (transform.position.x <= 0)
            {
                友方队名 = "红队";
            }
            else
            {
                友方队名 = "蓝队";
            }
        }
        // A team name that is neither string sets no tag and no 敌方队名.
        if (友方队名 == "红队")
        {
            敌方队名 = "蓝队";
            transform.tag = "红队";
        }
        else if (友方队名 == "蓝队")
        {
            敌方队名 = "红队";
            transform.tag = "蓝队";
            transform.GetChild(0).transform.rotation = new Quaternion(0, -180, 0, 0);
        }
    }

    private void PVZ分配阵营()
    {       
        // The team is read from the prefab's tag. An object tagged with neither team gets no team
        // names.
        if (transform.tag == "红队")
        {
            友方队名 = "红队";
            敌方队名 = "蓝队";
        }
        else if (transform.tag == "蓝队")
        {
            友方队名 = "蓝队";
            敌方队名 = "红队";
            transform.GetChild(0).transform.rotation = new Quaternion(0, -180, 0, 0);
        }
    }

    /// <summary>
    /// 获取阵营内各个角色
    /// </summary>
    protected void 获得阵营人员()
    {
        // Refreshed on every running frame, so characters added to or dropped from
        // MenuController's arrays appear on the next frame.
        红队数组 = MenuController.Instance.红队数组;
        蓝队数组 = MenuController.Instance.蓝队数组;
        if (友方队名 == "红队")
        {
            友方数组 = 红队数组;
            敌方数组 = 蓝队数组;
            // The health bar colour follows the team, so a team swap by 控制对方 recolours it on the
            // next refresh.
            当前生命值条.GetComponent<SpriteRenderer>().color = Color.red;
        }
        else if (友方队名 == "蓝队")
        {
            友方数组 = 蓝队数组;
            敌方数组 = 红队数组;
            当前生命值条.GetComponent<SpriteRenderer>().color = Color.blue;
        }
    }

    protected void PVZ获得阵营人员()
    {
        // Same refresh as 获得阵营人员 but without touching the health bar, which PVZ hides.
        红队数组 = MenuController.Instance.红队数组;
        蓝队数组 = MenuController.Instance.蓝队数组;
        if (友方队名 == "红队")
        {
            友方数组 = 红队数组;
            敌方数组 = 蓝队数组;
        }
        else if (友方队名 == "蓝队")
        {
            友方数组 = 蓝队数组;
            敌方数组 = 红队数组;
        }
    }
    #endregion

    #region 目标选取

    /// <summary>
    /// 找到数组中最近的敌人
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <returns></returns>
    protected GameObject 找到最近的敌人(GameObject[] 影响数组, bool need面向)
    {
        // An empty array returns null.
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            // Squared distances rank the same as true distances. The 99999 start means a character
            // farther than about 316 units (the square root of 99999) is never chosen.
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    // Skips empty slots, dead characters and itself. With need面向 set, it keeps
                    // only characters on the faced side; for example, 朝向 1 accepts x equal to or
                    // to the right of its own.
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            // The distance is measured in 3D, so a y offset counts too.
                            float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                            if (min > distance)
                            {
                                min = distance;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            // Null when nothing qualifies. With equal distances the earlier entry wins, because
            // the comparison is strict.
            return result;
        }
        return null;
    }

    /// <summary>
    /// 找到数组中最近的非飞行敌人
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <returns></returns>
    protected GameObject 找到最近非飞行的敌人(GameObject[] 影响数组, bool need面向)
    {
        // An empty array returns null.
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    // Applies the same rules as 找到最近的敌人 and also excludes is飞行系 characters.
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && !影响数组[i].GetComponent<MainController>().is飞行系 && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                            if (min > distance)
                            {
                                min = distance;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// 找到数组中最远的敌人
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <returns></returns>
    protected GameObject 找到最远非飞行的敌人(GameObject[] 影响数组, bool need面向)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            // Starts at 0 with a strict comparison, so a character at exactly this position is
            // never picked and the farthest qualifying one wins.
            float max = 0;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && !影响数组[i].GetComponent<MainController>().is飞行系 && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                            if (max < distance)
                            {
                                max = distance;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// A nearest search that excludes characters flagged is地面 instead of flying ones, with the same
    /// 99999 squared-distance limit.
    /// </summary>
    protected GameObject 找到最近非地面的敌人(GameObject[] 影响数组, bool need面向)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && !影响数组[i].GetComponent<MainController>().is地面 && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                            if (min > distance)
                            {
                                min = distance;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }


    /// <summary>
    /// A nearest search that excludes characters flagged is飞行系 or is地面.
    /// </summary>
    protected GameObject 找到最近非飞行非地面的敌人(GameObject[] 影响数组, bool need面向)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && !影响数组[i].GetComponent<MainController>().is飞行系 && !影响数组[i].GetComponent<MainController>().is地面 && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                            if (min > distance)
                            {
                                min = distance;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }


    /// <summary>
    /// 找到数组中最近的植物角色
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <returns></returns>
    protected GameObject 找到最近植物的敌人(GameObject[] 影响数组, bool need面向)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    // Keeps only living characters whose role_racial is exactly 植物.
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && 影响数组[i].GetComponent<MainController>().role_racial == "植物" && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                            if (min > distance)
                            {
                                min = distance;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }
       
    /// <summary>
    /// 找到数组中血量最低的敌人
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <returns></returns>
    protected GameObject 找到最近的血量最低敌人(GameObject[] 影响数组, bool need面向)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && 影响数组[i] != gameObject)
                    {
                        //判断是否需要
                        if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                        {
                            // The starting value of 99999 means characters above that health are
                            // never picked.
                            float health = 影响数组[i].GetComponent<MainController>().role_health_current;
                            // The lowest health wins, and with equal health the earlier entry is
                            // kept. Distance plays no part here.
                            if (min > health)
                            {
                                min = health;
                                result = 影响数组[i];
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// 找到随机敌人
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    protected GameObject 找到随机敌人(GameObject[] 影响数组, bool need面向, float time)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            int i = 0;
            // Draws at random until it finds a living character or has made 10 draws. If most
            // entries are dead it can therefore return null even though a living character exists.
            // Empty slots are retried like dead ones.
            while (i < 10 && (!result || result.GetComponent<MainController>().role_health_current <= 0))
            {
                result = 影响数组[UnityEngine.Random.Range(0, 影响数组.Length)];
                i++;
            }
            // The final check covers the case where all ten draws failed.
            if (result && result.GetComponent<MainController>().role_health_current > 0)
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// 找到数组中最近有攻击力的角色
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="need面向"></param>
    /// <returns></returns>
    protected GameObject 找到最近有攻击的队友(GameObject[] 影响数组, bool need面向)
    {
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                // An ally counts when its first attack value is above 0.1, which rules out 0 and
                // the 0.1 non-damage marker. Health is not checked, so a dead ally with attack can
                // be returned.
                if (影响数组[i] && 影响数组[i] != gameObject && 影响数组[i].GetComponent<MainController>().role_attack_current.Count > 0 && 影响数组[i].GetComponent<MainController>().role_attack_current[0] > 0.1f && 影响数组[i] != gameObject)
                {
                    //判断是否需要
                    if (!need面向 || ((影响数组[i].transform.position.x >= transform.position.x && 朝向 == 1) || (影响数组[i].transform.position.x < transform.position.x && 朝向 == -1)))
                    {
                        float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                        if (min > distance)
                        {
                            min = distance;
                            result = 影响数组[i];
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// 找到范围内的敌人
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <returns></returns>
    protected GameObject[] 找到范围内的角色(GameObject 目标, GameObject[] 影响数组, float role_skill_dis_current, bool 是否360)
    {
        if (影响数组.Length != 0 && 目标)
        {
            // forward points from this character to the aim target. Each candidate's direction is
            // compared with it.
            Vector3 forward = 目标.transform.position - transform.position;
            float forwardMagnitude = forward.magnitude;
            GameObject[] result = new GameObject[0];
            int j = 0;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    Vector3 position = 影响数组[i].transform.position - transform.position;
                    float magnitude = position.magnitude;
                    // The cosine of the angle between forward and the candidate's direction; a
                    // value of 0 or more means within 90° on either side. For example, forward
                    // (1,0,0) and candidate (1,0,1) give about 0.71 and are kept, while (-1,0,0)
                    // gives -1. A candidate at this character's own position gives 0/0, which
                    // fails the test.
                    float 点积判定数值 = (forward.x * position.x + forward.y * position.y + forward.z * position.z) / (forwardMagnitude * magnitude);
                    //距离内且不超过90度临时数组加一
                    if (magnitude < role_skill_dis_current)
                    {
                        // With 是否360 set, the angle test is bypassed and only the strict range
                        // test applies.
                        if (点积判定数值 >= 0 || 是否360)
                        {
                            // Grows the array by one per match, allocating a new array each time.
                            // There is no health or team filter, so dead characters in range are
                            // returned.
                            Array.Resize(ref result, result.Length + 1);
                            result[j] = 影响数组[i];
                            j++;
                        }
                    }
                }
            }
            return result;
        }
        // Returns null, not an empty array, when the input is empty or 目标 is absent.
        return null;
    }

    /// <summary>
    /// Collects up to n living, non-flying characters whose squared distance from 目标 is below
    /// 临时攻击范围, so a value of 4 accepts up to 2 units. 目标 itself is included when it is in the array
    /// and qualifies. An empty input returns an empty list.
    /// </summary>
    protected List<GameObject> 找目标附近n个目标(GameObject 目标, GameObject[] 影响数组, float 临时攻击范围, int n)
    {
        List<GameObject> result = new List<GameObject>();
        Dictionary<GameObject, float> nearObj = new Dictionary<GameObject, float>();
        // At most n matches are taken, in the array's order.
        nearObj.Add(目标, 0);
        if (影响数组.Length != 0)
        {
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    if (影响数组[i].GetComponent<MainController>().role_health_current > 0 && 影响数组[i].GetComponent<MainController>().role_health_current > 0 &&
                        !影响数组[i].GetComponent<MainController>().is飞行系)
                    {
                        float distance = (目标.transform.position - 影响数组[i].transform.position).sqrMagnitude;
                        // Once n matches are collected, the remaining entries are scanned but not
                        // added.
                        if (distance < 临时攻击范围 && result.Count < n)
                        {
                            result.Add(影响数组[i]);
                        }
                    }
                }
            }
            return result;
        }
        return result;
    }

    /// <summary>
    /// 找到范围内的指定角色
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="角色名称"></param>
    /// <returns></returns>
    protected GameObject[] 找到范围内的指定角色(GameObject 目标, GameObject[] 影响数组, float role_skill_dis_current, bool 是否360, string 角色名称)
    {
        if (影响数组.Length != 0 && 目标)
        {
            Vector3 forward = 目标.transform.position - transform.position;
            float forwardMagnitude = forward.magnitude;
            GameObject[] result = new GameObject[0];
            int j = 0;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    Vector3 position = 影响数组[i].transform.position - transform.position;
                    float magnitude = position.magnitude;
                    float 点积判定数值 = (forward.x * position.x + forward.y * position.y + forward.z * position.z) / (forwardMagnitude * magnitude);
                    //距离内且不超过90度临时数组加一
                    if (magnitude < role_skill_dis_current)
                    {
                        if (点积判定数值 >= 0 || 是否360)
                        {
                            // Uses the same cone and range test as 找到范围内的角色, plus an exact name
                            // match. The spawners in this class rename new objects to their prefab
                            // name, which keeps such names matchable.
                            if (影响数组[i].name == 角色名称)
                            {
                                Array.Resize(ref result, result.Length + 1);
                                result[j] = 影响数组[i];
                                j++;
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }
    #endregion

    #region 朝向判定
    /// <summary>
    /// 朝向目标
    /// </summary>
    /// <param name="目标"></param>
    protected void 面向目标(GameObject 目标)
    {
        switch (MenuController.Instance.GameMode2)
        {
            case "原始":
                // In 原始 this also refreshes the obstacle flag that 移动至角色 uses to choose its
                // stopping distance.
                判断直线上是否有障碍(目标);
                break;
        }
        // Left and right are judged as seen from the camera, not by raw x, and 朝向 is set to match
        // the chosen rotation.
        if (判断人物左右(目标.transform.position))
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
            朝向 = 1;
        }
        else
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, -180, 0);
            朝向 = -1;
        }
    }

    /// <summary>
    /// 背对目标
    /// </summary>
    /// <param name="目标"></param>
    protected void 背对目标(GameObject 目标)
    {
        switch (MenuController.Instance.GameMode2)
        {
            case "原始":
                判断直线上是否有障碍(目标);
                break;
        }
        // Mirrors 面向目标 by swapping the rotations, while 朝向 keeps the values 面向目标 would set. 朝向
        // therefore still names the target's side, not the way the sprite faces.
        if (判断人物左右(目标.transform.position))
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, -180, 0);
            朝向 = 1;
        }
        else
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
            朝向 = -1;
        }
    }

    /// <summary>
    /// 两个人物在一条两点中垂线的左右进行判定
    /// </summary>
    /// <param name="目标坐标"></param>
    /// <returns></returns>
    private bool 判断人物左右(Vector3 目标坐标)
    {
        // x1 and z1 are the horizontal offset from the rotating camera's centre to the main
        // camera. A component of exactly 0 becomes -0.1 so the slope below never divides by zero.
        float x1 = 摄像机坐标.x - 摄像机中心坐标.x;
        if (x1 == 0)
        {
            x1 = -0.1f;
        }
        float z1 = 摄像机坐标.z - 摄像机中心坐标.z;
        if (z1 == 0)
        {
            z1 = -0.1f;
        }
        // The signed distance of a point from the line z = (z1/x1)·x through the origin. For
        // example, x1 = 1 and z1 = 0.1 give slope 0.1; self at the origin gives 0, and a target at
        // (2,0,0) gives 0.2/√1.01, about 0.199.
        自身离中轴距离 = ((z1 / x1 * transform.position.x) - transform.position.z) / Mathf.Sqrt((z1 * z1) / (x1 * x1) + 1);
        目标离中轴距离 = ((z1 / x1 * 目标坐标.x) - 目标坐标.z) / Mathf.Sqrt((z1 * z1) / (x1 * x1) + 1);
        // The sign of x1 decides which side counts as true. In the example above, x1 > 0 and 0 ≤
        // 0.199, so the result is false.
        if (x1 > 0)
        {
            if (自身离中轴距离 <= 目标离中轴距离)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            if (自身离中轴距离 <= 目标离中轴距离)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion

    #region 生命值
    private void 生命值条初始化()
    {
        // Picks the bar by initial health: 20 or less gives 2 cells, 40 or less 4, 60 or less 6,
        // otherwise 8, each with an armour twin when role_has_armor is set. For example, 35 health
        // with armour selects 生命值4格护甲.
        if (role_health_init <= 20)
        {
            if (!role_has_armor)
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值2格");
            }
            else
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值2格护甲");
            }
        }
        else if (role_health_init <= 40)
        {
            if (!role_has_armor)
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值4格");
            }
            else
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值4格护甲");
            }
        }
        else if (role_health_init <= 60)
        {
            if (!role_has_armor)
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值6格");
            }
            else
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值6格护甲");
            }
        }
        else
        {
            if (!role_has_armor)
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值8格");
            }
            else
            {
                角色生命值栏 = FindChildGameObjectWithName(角色UI栏, "生命值8格护甲");
            }
        }

        // All UI children are hidden first, so only the chosen bar shows. If no child has that
        // name, 角色生命值栏 is null and SetActive throws.
        for (int i = 0; i < 角色UI栏.transform.childCount; i++)
        {
            角色UI栏.transform.GetChild(i).gameObject.SetActive(false);
        }
        角色生命值栏.SetActive(true);

        // Looked up by name inside the chosen bar. A bar object without 护甲值_数值 leaves 护甲条 null.
        当前生命值条 = FindChildGameObjectWithName(角色生命值栏, "生命值_数值");
        当前生命值损失条 = FindChildGameObjectWithName(角色生命值栏, "生命值_损伤过渡");
        护甲条 = FindChildGameObjectWithName(角色生命值栏, "护甲值_数值");

        // The scale is captured only if the bar sprite exists; otherwise both values stay 0.
        if (当前生命值条)
        {
            初始生命条长度 = 当前生命值条.transform.localScale.x;
            初始生命条高度 = 当前生命值条.transform.localScale.y;
        }

        人物等级星星();
    }

    protected void 生命值()
    {
        // 临时生命值 starts at 0, so the loss bar grows from empty at first. After that it closes about
        // deltaTime of the remaining gap each frame, roughly 1/60 at 60 fps.
        临时生命值 = Mathf.Lerp(临时生命值, role_health_current, Time.deltaTime);
        // The main bar jumps straight to the health ratio. For example, init 40, current 20 and a
        // full length of 2 give an x scale of 1.
        当前生命值条.transform.localScale = new Vector2(role_health_current / role_health_init * 初始生命条长度, 初始生命条高度);
        当前生命值损失条.transform.localScale = new Vector2(临时生命值 / role_health_init * 初始生命条长度, 初始生命条高度);
    }

    /// <summary>
    /// 护甲
    /// </summary>
    protected void 护甲()
    {
        // Uses the health bar's full length, so both bars share one scale. A role_armor_init of 0
        // makes the float ratio infinite or NaN rather than throwing.
        护甲条.transform.localScale = new Vector2(role_armor_current / role_armor_init * 初始生命条长度, 初始生命条高度);
    }
    #endregion

    #region 伤害
    protected void 伤害文字(GameObject 目标, float 造成伤害, float 攻击范围, bool 正负, float 击退力)
    {
        GameObject 临时伤害;
        // In Sheep and PVZ the amount is forced to 0.1, which the branches below treat as silent.
        // Those modes therefore show no numbers and never reach 伤害反馈.
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                switch (MenuController.Instance.GameMode2)
                {
                    case "原始":
                        break;
                    case "ACT":
                        break;
                    case "RTS":
                        break;
                    case "Sheep":
                        // The damage was already applied by the caller. Only the displayed and
                        // reported amount changes here.
                        造成伤害 = 0.1f;
                        break;
                }
                break;
            case "PVZ":
                造成伤害 = 0.1f;
                break;
        }
        // Parented to 目标 itself, so the text follows the character and is destroyed with it.
        临时伤害 = Instantiate(伤害, 目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), 0, 0), 目标.transform.rotation, 目标.transform);     
        // 正负 true marks a heal. Positive values other than 0.1 show green with a plus sign, and 0
        // or 0.1 show empty green text.
        if (正负)
        {
            if (造成伤害 != 0 && 造成伤害 != 0.1f)
            {
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "+" + 造成伤害.ToString("f0");
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.green;
                临时伤害.GetComponent<DamageWord>().正负 = 正负;
            }
            else
            {
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "";
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.green;
                临时伤害.GetComponent<DamageWord>().正负 = 正负;
            }
        }
        else
        {
            // Damage is shown rounded with "f0", so 12.6 displays as -13. The colour follows the
            // dealer's team.
            if (造成伤害 != 0 && 造成伤害 != 0.1f)
            {
                临时伤害.GetComponent<DamageWord>().正负 = 正负;
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "-" + 造成伤害.ToString("f0");
                if (友方队名 == "红队")
                {
                    临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.red;
                    // For direct damage, this call drives the target's totals and its 受到伤害 hook. A
                    // dealer whose 友方队名 matches neither team shows the number in the prefab's
                    // colour and records nothing.
                    目标.GetComponent<MainController>().伤害反馈(gameObject, 造成伤害);
                }
                else if (友方队名 == "蓝队")
                {
                    临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.blue;
                    目标.GetComponent<MainController>().伤害反馈(gameObject, 造成伤害);
                }
            }
            else if (造成伤害 == 0)
            {
                // An amount of exactly 0 is shown as a miss.
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "MISS";
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
            }
            else if (造成伤害 == 0.1f)
            {
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "";
                临时伤害.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
            }
        }
        // DamageWord receives the push force, this object as the source, the range and the final
        // amount, which is 0.1 in the silent modes.
        临时伤害.GetComponent<DamageWord>().朝向 = 朝向;
        临时伤害.GetComponent<DamageWord>().击退力 = 击退力;
        临时伤害.GetComponent<DamageWord>().攻击者 = gameObject;
        临时伤害.GetComponent<DamageWord>().攻击范围 = 攻击范围;
        临时伤害.GetComponent<DamageWord>().造成伤害 = 造成伤害;

    }

    //基础伤害反馈
    public void 伤害反馈(GameObject 攻击者, float 伤害数值)
    {
        // 受到伤害 runs before the totals change. The taken total updates even when there is no source
        // object.
        受到伤害(攻击者, 伤害数值);
        承受总伤害 += 伤害数值;
        if (!攻击者)
        {
            return;
        }
        // The dealt total updates only while the source object still exists.
        攻击者.GetComponent<MainController>().造成总伤害 += 伤害数值;
    }

    /// <summary>
    /// Empty hook, run for every hit that reaches 伤害反馈, including burn ticks.
    /// </summary>
    public virtual void 受到伤害(GameObject 攻击者, float 伤害数值)
    {

    }

    //命中击杀判定
    public void 判断击杀(GameObject 目标)
    {
        // 确认命中 runs on every call, including hits that did not kill.
        确认命中();
        // A kill adds the victim's name to killDic, with repeats kept, and records this object as
        // the victim's 击杀者 before 确认击杀 runs.
        if (目标.GetComponent<MainController>().role_health_current <= 0)
        {
            killDic.Add(目标.name);
            目标.GetComponent<MainController>().击杀者 = gameObject;
            确认击杀();
        }
    }

    /// <summary>
    /// Runs after a kill has been recorded in 判断击杀, and is empty here.
    /// </summary>
    public virtual void 确认击杀()
    {
    }

    //命中判断
    public virtual void 确认命中()
    { 
    }

    #endregion


    #region Move目标

    /// <summary>
    /// 全战 找到目标并移动
    /// </summary>
    /// <param name="本轮是否执行了动作"></param>
    /// <param name="目标坐标"></param>
    /// <param name="最大最小攻击距离"></param>
    /// <param name="移动速度"></param>
    protected void 移动至角色(bool 本轮是否执行了动作, Vector3 目标坐标, float 最大最小攻击距离, float 移动速度)
    {
        // Moves only in 全战 原始 and Sheep. ACT, RTS and PVZ make no movement here.
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                switch (MenuController.Instance.GameMode2)
                {
                    case "原始":
                        if (!本轮是否执行了动作)
                        {
                            // 原始 keeps pathing while out of range or while the NavMesh line is
                            // blocked. A frame on which a skill fired does not move.
                            if ((Vector3.Distance(transform.position, 目标坐标) > 最大最小攻击距离) || 直线上是否有障碍)
                            {
                                // Speed is refreshed before each SetDestination, so the halved
                                // speed set by 冰冻判定 takes effect.
                                nav.speed = role_speed_current;
                                nav.SetDestination(目标坐标);
                                anim.SetBool("run", true);
                                if (!直线上是否有障碍)
                                {
                                    // A clear line stops the agent at the attack range.
                                    nav.stoppingDistance = 最大最小攻击距离;
                                }
                                else
                                {
                                    // A blocked line lowers the stopping distance to 1, so the
                                    // agent keeps closing in past its attack range.
                                    nav.stoppingDistance = 1f;
                                }
                            }
                            else
                            {
                                nav.ResetPath();
                                anim.SetBool("run", false);
                            }
                        }
                        break;
                    case "Sheep":
                        if (!本轮是否执行了动作)
                        {
                            if (Vector3.Distance(transform.position, 目标坐标) > 最大最小攻击距离)
                            {
                                // Sheep moves in a straight line without pathfinding, at most
                                // speed times deltaTime per frame; for example, speed 3 at 0.02 s
                                // moves 0.06 units.
                                transform.position = Vector3.MoveTowards(transform.position, 目标坐标, 移动速度 * Time.deltaTime);
                                anim.SetBool("run", true);
                            }
                            else
                            {
                                anim.SetBool("run", false);
                            }
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// 触发技能距离判断，用在技能触发判定上  
    /// </summary>
    /// <param name="临时目标"></param>
    /// <param name="i"></param>
    /// <param name="临时攻击范围"></param>
    /// <returns></returns>
    protected bool 触发技能距离判断(GameObject 临时目标, int i, float 临时攻击范围)
    {
        if (!临时目标)
        {
            return false;
        }
        //原始模式下直线上有障碍物则无法触发技能
        if (MenuController.Instance.GameMode == "全战" && MenuController.Instance.GameMode2 == "原始" && 判断直线上是否有障碍(临时目标))
        {
            return false;
        }
        // A strict test, so a target at exactly the range fails.
        if (Vector3.Distance(临时目标.transform.position, transform.position) < 临时攻击范围)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 技能距离判断，用在技能触发后能否或的目标可做技能判定
    /// </summary>
    /// <param name="临时目标"></param>
    /// <param name="i"></param>
    /// <param name="临时攻击范围"></param>
    /// <returns></returns>
    protected bool 技能距离判断(GameObject 临时目标, int i, float 临时攻击范围)
    {
        // Adds one unit over the trigger check, so range 3 accepts distances below 4. A target
        // that triggered a skill at 2.9 still counts if it has moved to 3.5 by the time the hit is
        // checked.
        临时攻击范围+=1;
        if (!临时目标)
        {
            return false;
        }
        //原始模式下直线上有障碍物则无法触发技能
        if (MenuController.Instance.GameMode == "全战" && MenuController.Instance.GameMode2 == "原始" && 判断直线上是否有障碍(临时目标))
        {
            return false;
        }
        if (Vector3.Distance(临时目标.transform.position, transform.position) < 临时攻击范围)
        {
            return true;
        }
        return false;
    }



    #endregion

    #region 直接攻击

    /// <summary>
    /// 单体普通攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="击退力"></param>
    protected void 单体普通攻击(GameObject 目标, float role_attack_current, float role_skill_dis_current, float 击退力)
    {
        // Uses the one-unit slack of 技能距离判断, and in 原始 also requires a clear NavMesh line.
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        // An invulnerable target takes nothing and no text is shown.
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        // A hit lands when a uniform draw in [0,1] is below the target's role_miss_current. For
        // example, 0.8 lands about 80 % of the time. Otherwise damage and push are zeroed and MISS
        // is shown.
        if (UnityEngine.Random.Range(0f, 1f) < 目标.GetComponent<MainController>().role_miss_current)
        {
            // An attack of 0.1 skips any change to health or armour and shows empty text.
            if (role_attack_current != 0.1f)
            {
                // Armour absorbs first but does not spill into health. For example, 5 armour
                // against a 12 attack removes the 5 armour, leaves health alone and displays 5.
                if (目标.GetComponent<MainController>().role_health_current > 0 && 目标.GetComponent<MainController>().role_armor_current > 0 && 目标.GetComponent<MainController>().role_has_armor)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                    目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                }
                else if (目标.GetComponent<MainController>().role_health_current > 0)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_health_current, role_attack_current);
                    目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                    // Only health damage leads to a kill check, so hits on armour cannot kill.
                    判断击杀(目标);
                }
                伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
            }
            else
            {
                伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
            }
        }
        else
        {
            role_attack_current = 0;
            击退力 = 0;
            伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
        }
    }

    /// <summary>
    /// 单体 普通攻击后吸血
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="击退力"></param>
    protected void 单体吸血攻击(GameObject 目标, float role_attack_current, float role_skill_dis_current, float 击退力)
    {
        // Applies the same range, invulnerability and hit rules as 单体普通攻击.
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        if (UnityEngine.Random.Range(0f, 1f) < 目标.GetComponent<MainController>().role_miss_current)
        {
            if (role_attack_current != 0.1f)
            {
                if (目标.GetComponent<MainController>().role_health_current > 0 && 目标.GetComponent<MainController>().role_armor_current > 0 && 目标.GetComponent<MainController>().role_has_armor)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                    目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                }
                else if (目标.GetComponent<MainController>().role_health_current > 0)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_health_current, role_attack_current);
                    目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                    判断击杀(目标);
                    // Lifesteal equals the health damage dealt, capped at this character's
                    // role_health_init. For example, max 15, current 10 and 8 dealt give 15.
                    GetComponent<MainController>().role_health_current += role_attack_current;
                    if (GetComponent<MainController>().role_health_current > GetComponent<MainController>().role_health_init)
                    {
                        GetComponent<MainController>().role_health_current = GetComponent<MainController>().role_health_init;
                    }
                }
                // The text shows a green heal on this character rather than damage on the target,
                // so the target's 伤害反馈 and damage totals are not updated for this hit.
                伤害文字(gameObject, role_attack_current, role_skill_dis_current, true, 0);
            }
            else
            {
                伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
            }
        }
        else
        {
            role_attack_current = 0;
            击退力 = 0;
            伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
        }
    }

    /// <summary>
    /// Works like 单体吸血攻击 but ignores armour, taking the damage straight from health and healing by
    /// the same amount.
    /// </summary>
    protected void 单体破甲吸血攻击(GameObject 目标, float role_attack_current, float role_skill_dis_current, float 击退力)
    {
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        if (UnityEngine.Random.Range(0f, 1f) < 目标.GetComponent<MainController>().role_miss_current)
        {
            if (role_attack_current != 0.1f)
            {
                if (目标.GetComponent<MainController>().role_health_current > 0)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_health_current, role_attack_current);
                    目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                    判断击杀(目标);
                    GetComponent<MainController>().role_health_current += role_attack_current;
                    if (GetComponent<MainController>().role_health_current > GetComponent<MainController>().role_health_init)
                    {
                        GetComponent<MainController>().role_health_current = GetComponent<MainController>().role_health_init;
                    }
                }
                伤害文字(gameObject, role_attack_current, role_skill_dis_current, true, 0);
            }
            else
            {
                伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
            }
        }
        else
        {
            role_attack_current = 0;
            击退力 = 0;
            伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
        }
    }

    /// <summary>
    /// 单体 剧毒攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="击退力"></param>
    protected void 单体剧毒攻击(GameObject 目标, float role_attack_current, float role_skill_dis_current, float 击退力)
    {
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        if (UnityEngine.Random.Range(0f, 1f) < 目标.GetComponent<MainController>().role_miss_current)
        {
            // On a hit, an attack of 0.1 does nothing and shows no text.
            if (role_attack_current != 0.1f)
            {
                if (目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Health is set to 0 whatever the attack value, and the removed health is
                    // reported as the damage. The die bool is set on the target's animator
                    // directly.
                    role_attack_current = 目标.GetComponent<MainController>().role_health_current;
                    目标.GetComponent<MainController>().role_health_current = 0;
                    目标.GetComponent<MainController>().anim.SetBool("die", true);
                    判断击杀(目标);
                    伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
                }
            }
        }
        else
        {
            role_attack_current = 0;
            击退力 = 0;
            伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
        }
    }

    /// <summary>
    /// AOE 普通攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="击退力"></param>
    protected void 普通AOE攻击(GameObject 目标, GameObject[] 影响数组, float role_attack_current,
        float role_skill_dis_current, bool 是否360, float 击退力)
    {
        // Returns at once without an aim target or with an empty array.
        if (!目标 || 影响数组.Length == 0)
        {
            return;
        }
        // Radius r gathers candidates within r + 2. The per-target 技能距离判断 then adds one more unit,
        // so it mainly applies the 原始 obstacle test.
        role_skill_dis_current += 2;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, role_skill_dis_current, 是否360);

        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            float 血量临时变量 = 0;
            // An out-of-range or invulnerable target is skipped; the others are still processed.
            if (!技能距离判断(召唤临时目标[i], 0, role_skill_dis_current))
            {
                continue;
            }
            if (召唤临时目标[i].GetComponent<MainController>().无敌状态)
            {
                continue;
            }
            // Flying characters and this character itself are left out of the ground area attack.
            if (!召唤临时目标[i].GetComponent<MainController>().is飞行系 && 召唤临时目标[i] != gameObject)
            {
                if (UnityEngine.Random.Range(0f, 1f) < 召唤临时目标[i].GetComponent<MainController>().role_miss_current)
                {
                    if (role_attack_current != 0.1f)
                    {
                        if (召唤临时目标[i].GetComponent<MainController>().role_health_current > 0 && 召唤临时目标[i].GetComponent<MainController>().role_armor_current > 0 && 召唤临时目标[i].GetComponent<MainController>().role_has_armor)
                        {
                            血量临时变量 = Mathf.Min(召唤临时目标[i].GetComponent<MainController>().role_armor_current, role_attack_current);
                            召唤临时目标[i].GetComponent<MainController>().role_armor_current -= 血量临时变量;
                        }
                        else if (召唤临时目标[i].GetComponent<MainController>().role_health_current > 0)
                        {
                            血量临时变量 = Mathf.Min(召唤临时目标[i].GetComponent<MainController>().role_health_current, role_attack_current);
                            召唤临时目标[i].GetComponent<MainController>().role_health_current -= 血量临时变量;
                            判断击杀(召唤临时目标[i]);
                        }
                        伤害文字(召唤临时目标[i], role_attack_current, role_skill_dis_current, false, 击退力);
                    }
                    else
                    {
                        // Passing 0.1 explicitly gives the silent text while keeping the push.
                        伤害文字(召唤临时目标[i], 0.1f, role_skill_dis_current, false, 击退力);
                    }
                }
                else
                {
                    // On a miss the text receives 血量临时变量, which is still 0 at this point, so MISS
                    // is shown, with no push. The attack and push stay for the other targets.
                    伤害文字(召唤临时目标[i], 血量临时变量, role_skill_dis_current, false, 0);
                }
            }
        }
    }

    /// <summary>
    /// AOE 对空攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="击退力"></param>
    protected void 对空AOE攻击(GameObject 目标, GameObject[] 影响数组, float role_attack_current,
        float role_skill_dis_current, bool 是否360, float 击退力)
    {
        if (!目标 || 影响数组.Length == 0)
        {
            return;
        }
        role_skill_dis_current += 2;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, role_skill_dis_current, 是否360);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            float 血量临时变量 = 0;
            if (!技能距离判断(召唤临时目标[i], 0, role_skill_dis_current))
            {
                continue;
            }
            if (召唤临时目标[i].GetComponent<MainController>().无敌状态)
            {
                continue;
            }
            // Unlike 普通AOE攻击, flying characters are included here. Only this character itself is
            // excluded.
            if (召唤临时目标[i] != gameObject)
            {
                if (UnityEngine.Random.Range(0f, 1f) < 召唤临时目标[i].GetComponent<MainController>().role_miss_current)
                {
                    if (role_attack_current != 0.1f)
                    {
                        if (召唤临时目标[i].GetComponent<MainController>().role_health_current > 0 && 召唤临时目标[i].GetComponent<MainController>().role_armor_current > 0 && 召唤临时目标[i].GetComponent<MainController>().role_has_armor)
                        {
                            血量临时变量 = Mathf.Min(召唤临时目标[i].GetComponent<MainController>().role_armor_current, role_attack_current);
                            召唤临时目标[i].GetComponent<MainController>().role_armor_current -= 血量临时变量;
                        }
                        else if (召唤临时目标[i].GetComponent<MainController>().role_health_current > 0)
                        {
                            血量临时变量 = Mathf.Min(召唤临时目标[i].GetComponent<MainController>().role_health_current, role_attack_current);
                            召唤临时目标[i].GetComponent<MainController>().role_health_current -= 血量临时变量;
                            判断击杀(召唤临时目标[i]);
                        }
                        伤害文字(召唤临时目标[i], role_attack_current, role_skill_dis_current, false, 击退力);
                    }
                    else
                    {
                        伤害文字(召唤临时目标[i], 0.1f, role_skill_dis_current, false, 击退力);
                    }
                }
                else
                {
                    伤害文字(召唤临时目标[i], 血量临时变量, role_skill_dis_current, false, 0);
                }
            }
        }
    }

    /// <summary>
    /// 范围剧毒攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="击退力"></param>
    protected void AOE剧毒攻击(GameObject 目标, GameObject[] 影响数组, float role_attack_current,
        float role_skill_dis_current, bool 是否360, float 击退力)
    {
        if (!目标 || 影响数组.Length == 0)
        {
            return;
        }
        role_skill_dis_current += 2;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, role_skill_dis_current, 是否360);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            float 血量临时变量 = 0;
            if (!技能距离判断(召唤临时目标[i], 0, role_skill_dis_current))
            {
                continue;
            }
            if (召唤临时目标[i].GetComponent<MainController>().无敌状态)
            {
                continue;
            }
            if (召唤临时目标[i] != gameObject)
            {
                if (UnityEngine.Random.Range(0f, 1f) < 召唤临时目标[i].GetComponent<MainController>().role_miss_current)
                {
                    if (role_attack_current != 0.1f)
                    {
                        if (召唤临时目标[i].GetComponent<MainController>().role_health_current > 0)
                        {
                            // Each hit zeroes that target's health and reports the removed amount,
                            // which then also replaces role_attack_current for the targets after
                            // it.
                            role_attack_current = 召唤临时目标[i].GetComponent<MainController>().role_health_current;
                            召唤临时目标[i].GetComponent<MainController>().role_health_current = 0;
                            召唤临时目标[i].GetComponent<MainController>().anim.SetBool("die", true);
                            判断击杀(召唤临时目标[i]);
                            伤害文字(召唤临时目标[i], role_attack_current, role_skill_dis_current, false, 击退力);
                        }
                    }
                }
                else
                {
                    伤害文字(召唤临时目标[i], 血量临时变量, role_skill_dis_current, false, 0);
                }
            }
        }
    }

    /// <summary>
    /// A single-target hit like 单体普通攻击, followed by a 5 s 时停特效 at speed 3. The stop is added even
    /// on a miss, but not when the range or invulnerability check returns early. 生成时停特效 skips it if
    /// this caster's stop is already on the target.
    /// </summary>
    protected void 单体停止攻击(GameObject 目标, float role_attack_current, float role_skill_dis_current,
        float 击退力, GameObject 临时特效预制体)
    {
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        if (UnityEngine.Random.Range(0f, 1f) < 目标.GetComponent<MainController>().role_miss_current)
        {
            if (role_attack_current != 0.1f)
            {
                if (目标.GetComponent<MainController>().role_health_current > 0 && 目标.GetComponent<MainController>().role_armor_current > 0 && 目标.GetComponent<MainController>().role_has_armor)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                    目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                }
                else if (目标.GetComponent<MainController>().role_health_current > 0)
                {
                    role_attack_current = Mathf.Min(目标.GetComponent<MainController>().role_health_current, role_attack_current);
                    目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                    判断击杀(目标);
                }
                伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
            }
            else
            {
                伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
            }
        }
        else
        {
            role_attack_current = 0;
            击退力 = 0;
            伤害文字(目标, role_attack_current, role_skill_dis_current, false, 击退力);
        }
        生成时停特效(目标, 5f, 临时特效预制体, 3);
    }


    /// <summary>
    /// 子弹普通攻击
    /// </summary>
    /// <param name="子弹"></param>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="击退力"></param>
    /// <param name="生成点"></param>
    protected void 普通子弹攻击(GameObject 子弹, GameObject 目标, float role_attack_current, float 子弹速度, float 击退力, GameObject 生成点)
    {
        float tan = Mathf.Atan((transform.position.y - 目标.transform.position.y) / (transform.position.x - 目标.transform.position.x));
        // The pooled bullet gets all its fields first, and then BulletController.Start is called
        // explicitly, because a reused object does not run Unity's Start again.
        GameObject 召唤临时对象 = PoolManager.Instance.GetObj(子弹);
        召唤临时对象.transform.SetParent(其余物体列表物体.transform);
        召唤临时对象.transform.position = 生成点.transform.position;
        召唤临时对象.name = 子弹.name;
        召唤临时对象.GetComponent<BulletController>().攻击者 = gameObject;
        召唤临时对象.GetComponent<BulletController>().目标 = 目标;
        召唤临时对象.GetComponent<BulletController>().role_attack_current = role_attack_current;
        召唤临时对象.GetComponent<BulletController>().speed = 子弹速度;
        召唤临时对象.GetComponent<BulletController>().击退力 = 击退力;
        // Hands over the floating-text prefab along with the team name and facing.
        召唤临时对象.GetComponent<BulletController>().伤害 = 伤害;
        召唤临时对象.GetComponent<BulletController>().友方队名 = 友方队名;
        召唤临时对象.GetComponent<BulletController>().朝向 = 朝向;
        // Start is called last, so it sees every field assigned above.
        召唤临时对象.GetComponent<BulletController>().Start();
    }

    /// <summary>
    /// 爆炸子弹攻击
    /// </summary>
    /// <param name="子弹"></param>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="击退力"></param>
    /// <param name="生成点"></param>
    /// <param name="爆炸范围"></param>
    /// <param name="影响数组"></param>
    protected void 爆炸子弹攻击(GameObject 子弹, GameObject 目标, float role_attack_current, float 子弹速度, float 击退力,
        GameObject 生成点, float 爆炸范围, GameObject[] 影响数组)
    {
        // Uses the same pooled setup as 普通子弹攻击, plus a blast radius and the array of characters
        // the blast may affect.
        GameObject 召唤临时对象 = PoolManager.Instance.GetObj(子弹);
        召唤临时对象.transform.SetParent(其余物体列表物体.transform);
        召唤临时对象.transform.position = 生成点.transform.position;
        召唤临时对象.name = 子弹.name;
        召唤临时对象.GetComponent<BulletController>().攻击者 = gameObject;
        召唤临时对象.GetComponent<BulletController>().目标 = 目标;
        召唤临时对象.GetComponent<BulletController>().role_attack_current = role_attack_current;
        召唤临时对象.GetComponent<BulletController>().speed = 子弹速度;
        召唤临时对象.GetComponent<BulletController>().击退力 = 击退力;
        召唤临时对象.GetComponent<BulletController>().伤害 = 伤害;
        召唤临时对象.GetComponent<BulletController>().友方队名 = 友方队名;
        召唤临时对象.GetComponent<BulletController>().朝向 = 朝向;
        // The blast radius and affected array are set before Start.
        召唤临时对象.GetComponent<BulletController>().爆炸范围 = 爆炸范围;
        召唤临时对象.GetComponent<BulletController>().影响数组 = 影响数组;
        召唤临时对象.GetComponent<BulletController>().Start();
    }

    /// <summary>
    /// 特殊子弹攻击
    /// </summary>
    /// <param name="子弹"></param>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="击退力"></param>
    /// <param name="生成点"></param>
    /// <param name="持续时长"></param>
    protected void 特殊子弹攻击(GameObject 子弹, GameObject 目标, float role_attack_current, float 子弹速度, float 击退力, GameObject 生成点, float 持续时长)
    {
        float tan = Mathf.Atan((transform.position.y - 目标.transform.position.y) / (transform.position.x - 目标.transform.position.x));
        // Uses the same setup as 普通子弹攻击, plus a duration passed to BulletController.
        GameObject 召唤临时对象 = PoolManager.Instance.GetObj(子弹);
        召唤临时对象.transform.SetParent(其余物体列表物体.transform);
        召唤临时对象.transform.position = 生成点.transform.position;
        召唤临时对象.name = 子弹.name;
        召唤临时对象.GetComponent<BulletController>().攻击者 = gameObject;
        召唤临时对象.GetComponent<BulletController>().目标 = 目标;
        召唤临时对象.GetComponent<BulletController>().role_attack_current = role_attack_current;
        召唤临时对象.GetComponent<BulletController>().speed = 子弹速度;
        召唤临时对象.GetComponent<BulletController>().击退力 = 击退力;
        召唤临时对象.GetComponent<BulletController>().伤害 = 伤害;
        召唤临时对象.GetComponent<BulletController>().友方队名 = 友方队名;
        召唤临时对象.GetComponent<BulletController>().朝向 = 朝向;
        召唤临时对象.GetComponent<BulletController>().持续时长 = 持续时长;
        召唤临时对象.GetComponent<BulletController>().Start();
    }

    /// <summary>
    /// 普通抛物线子弹攻击
    /// </summary>
    /// <param name="子弹"></param>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="击退力"></param>
    /// <param name="生成点"></param>
    protected void 普通抛物线子弹攻击(GameObject 子弹, GameObject 目标, float role_attack_current, float 子弹速度, float 击退力, GameObject 生成点)
    {
        // Same fields as 普通子弹攻击. Any difference in the path comes from the bullet prefab's
        // BulletController.
        GameObject 召唤临时对象 = PoolManager.Instance.GetObj(子弹);
        召唤临时对象.transform.SetParent(其余物体列表物体.transform);
        召唤临时对象.transform.position = 生成点.transform.position;
        召唤临时对象.name = 子弹.name;
        召唤临时对象.GetComponent<BulletController>().攻击者 = gameObject;
        召唤临时对象.GetComponent<BulletController>().目标 = 目标;
        召唤临时对象.GetComponent<BulletController>().role_attack_current = role_attack_current;
        召唤临时对象.GetComponent<BulletController>().speed = 子弹速度;
        召唤临时对象.GetComponent<BulletController>().击退力 = 击退力;
        召唤临时对象.GetComponent<BulletController>().伤害 = 伤害;
        召唤临时对象.GetComponent<BulletController>().友方队名 = 友方队名;
        召唤临时对象.GetComponent<BulletController>().朝向 = 朝向;
        召唤临时对象.GetComponent<BulletController>().Start();
    }

    /// <summary>
    /// 特殊抛物线子弹攻击
    /// </summary>
    /// <param name="子弹"></param>
    /// <param name="目标"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="击退力"></param>
    /// <param name="生成点"></param>
    protected void 特殊抛物线子弹攻击(GameObject 子弹, GameObject 目标, float role_attack_current, float 子弹速度, float 击退力, GameObject 生成点, float 持续时长)
    {
        // Same setup as the other bullet helpers, plus the duration field.
        GameObject 召唤临时对象 = PoolManager.Instance.GetObj(子弹);
        召唤临时对象.transform.SetParent(其余物体列表物体.transform);
        召唤临时对象.transform.position = 生成点.transform.position;
        召唤临时对象.name = 子弹.name;
        召唤临时对象.GetComponent<BulletController>().攻击者 = gameObject;
        召唤临时对象.GetComponent<BulletController>().目标 = 目标;
        召唤临时对象.GetComponent<BulletController>().role_attack_current = role_attack_current;
        召唤临时对象.GetComponent<BulletController>().speed = 子弹速度;
        召唤临时对象.GetComponent<BulletController>().击退力 = 击退力;
        召唤临时对象.GetComponent<BulletController>().伤害 = 伤害;
        召唤临时对象.GetComponent<BulletController>().友方队名 = 友方队名;
        召唤临时对象.GetComponent<BulletController>().朝向 = 朝向;
        召唤临时对象.GetComponent<BulletController>().持续时长 = 持续时长;
        召唤临时对象.GetComponent<BulletController>().Start();
    }

    /// <summary>
    /// 召唤衍生物（使用衍生物类型）
    /// </summary>
    /// <param name="衍生物"></param>
    /// <param name="人物等级"></param>
    /// <param name="衍生物生成点"></param>
    /// <param name="最大衍生物数量"></param>
    protected void 召唤衍生物(GameObject 衍生物, int 人物等级, Vector3 衍生物生成点, int 最大衍生物数量)
    {
        // The cap counts only this character's own spawns. Objects spawned by a spawned character
        // count toward that character's total.
        if (当前衍生物数量 < 最大衍生物数量)
        {
            // Parented under Role. The new object's Start has not run yet, so the flags and team
            // set here are already in place when its 分配阵营 reads 是否为衍生物.
            GameObject 临时衍生物 = Instantiate(衍生物, 衍生物生成点, new Quaternion(0, 0, 0, 0), 角色列表物体.transform);
            临时衍生物.GetComponent<MainController>().是否为衍生物 = true;
            临时衍生物.GetComponent<MainController>().创造者 = gameObject;
            临时衍生物.GetComponent<MainController>().友方队名 = 友方队名;
            // The level passed here decides the spawned character's outline colour and stars when
            // it starts.
            临时衍生物.GetComponent<MainController>().role_level = 人物等级;  
            临时衍生物.name = 衍生物.name;
            当前衍生物数量++;
            当前衍生物列表.Add(临时衍生物);
        }
    }
    /// <summary>
    /// 召唤复制体（使用衍生物类型与子物体类型相同且不会触发亡语）
    /// </summary>
    /// <param name="衍生物"></param>
    /// <param name="人物等级"></param>
    /// <param name="衍生物生成点"></param>
    /// <param name="最大衍生物数量"></param>
    protected void 召唤复制体(GameObject 衍生物, int 人物等级, Vector3 衍生物生成点, int 最大衍生物数量)
    {
        // Same cap and setup as 召唤衍生物.
        if (当前衍生物数量 < 最大衍生物数量)
        {
            GameObject 临时衍生物 = Instantiate(衍生物, 衍生物生成点, new Quaternion(0, 0, 0, 0), 角色列表物体.transform);
            临时衍生物.GetComponent<MainController>().是否为衍生物 = true;
            // Additionally sets 是否为复制体 on the new object's RoleAbilityController.
            临时衍生物.GetComponent<RoleAbilityController>().是否为复制体 = true;
            临时衍生物.GetComponent<MainController>().创造者 = gameObject;
            临时衍生物.GetComponent<MainController>().友方队名 = 友方队名;
            临时衍生物.GetComponent<MainController>().role_level = 人物等级;  
            临时衍生物.name = 衍生物.name;
            当前衍生物数量++;
            当前衍生物列表.Add(临时衍生物);
        }
    }

    /// <summary>
    /// 恢复目标血量
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="回复血量"></param>
    protected void 恢复目标血量(GameObject 目标, float 回复血量)
    {
        // Dead targets and heal-blocked targets get nothing and no text.
        if (目标.GetComponent<MainController>().die)
        {
            return;
        }
        if (目标.GetComponent<MainController>().禁疗状态)
        {
            return;
        }
        // The heal is capped at the health the target has lost. For example, init 30, current 25
        // and a heal of 10 give a loss of 5, which is below 10, so health becomes 30 and +5 is
        // shown.
        float 血量临时变量 = 目标.GetComponent<MainController>().role_health_init - 目标.GetComponent<MainController>().role_health_current;
        if (血量临时变量 >= 回复血量)
        {
            目标.GetComponent<MainController>().role_health_current += 回复血量;
            伤害文字(目标, 回复血量, 0, true, 0);
        }
        else
        {
            目标.GetComponent<MainController>().role_health_current = 目标.GetComponent<MainController>().role_health_init;
            伤害文字(目标, 血量临时变量, 0, true, 0);
        }
    }

    /// <summary>
    /// 恢复周围队友血量
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="当前范围"></param>
    /// <param name="回复血量"></param>
    protected void 恢复周围所有队友血量(GameObject 目标, GameObject[] 影响数组, float 当前范围, float 回复血量)
    {
        GameObject[] 召唤临时目标 = new GameObject[0];
        // The radius is used as given, with no +2 as in the attack helpers, and the angle test is
        // off. Only a dead or heal-blocked target is excluded.
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            // A dead or heal-blocked target in range is skipped; the others are still healed.
            if (召唤临时目标[i].GetComponent<MainController>().die)
            {
                continue;
            }
            if (召唤临时目标[i].GetComponent<MainController>().禁疗状态)
            {
                continue;
            }
            float 血量临时变量 = 召唤临时目标[i].GetComponent<MainController>().role_health_init - 召唤临时目标[i].GetComponent<MainController>().role_health_current;
            if (血量临时变量 >= 回复血量)
            {
                召唤临时目标[i].GetComponent<MainController>().role_health_current += 回复血量;
                伤害文字(召唤临时目标[i], 回复血量, 0, true, 0);
            }
            else
            {
                召唤临时目标[i].GetComponent<MainController>().role_health_current = 召唤临时目标[i].GetComponent<MainController>().role_health_init;
                伤害文字(召唤临时目标[i], 血量临时变量, 0, true, 0);
            }
        }
    }

    /// <summary>
    /// 恢复目标护甲
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="回复护甲"></param>
    protected void 恢复目标护甲(GameObject 目标, float 回复护甲)
    {
        // Dead targets are skipped. Heal-block does not apply to armour.
        if (目标.GetComponent<MainController>().die)
        {
            return;
        }
        // Capped at role_armor_init in the same way as health. For example, init 10, current 7 and
        // a restore of 5 give 10 and show +3.
        float 护甲临时变量 = 目标.GetComponent<MainController>().role_armor_init - 目标.GetComponent<MainController>().role_armor_current;
        if (护甲临时变量 >= 回复护甲)
        {
            目标.GetComponent<MainController>().role_armor_current += 回复护甲;
            伤害文字(目标, 回复护甲, 0, true, 0);
        }
        else
        {
            目标.GetComponent<MainController>().role_armor_current = 目标.GetComponent<MainController>().role_armor_init;
            伤害文字(目标, 护甲临时变量, 0, true, 0);
        }
    }

    /// <summary>
    /// 恢复周围队友护甲
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="当前范围"></param>
    /// <param name="回复护甲"></param>
    protected void 恢复周围所有队友护甲(GameObject 目标, GameObject[] 影响数组, float 当前范围, float 回复护甲)
    {
        GameObject[] 召唤临时目标 = new GameObject[0];
        // Full circle, with the radius as given. A dead target is skipped.
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            // The armour version skips a dead target in the same way.
            if (召唤临时目标[i].GetComponent<MainController>().die)
            {
                continue;
            }
            float 护甲临时变量 = 召唤临时目标[i].GetComponent<MainController>().role_armor_init - 召唤临时目标[i].GetComponent<MainController>().role_armor_current;
            if (护甲临时变量 >= 回复护甲)
            {
                召唤临时目标[i].GetComponent<MainController>().role_armor_current += 回复护甲;
                伤害文字(召唤临时目标[i], 回复护甲, 0, true, 0);
            }
            else
            {
                召唤临时目标[i].GetComponent<MainController>().role_armor_current = 召唤临时目标[i].GetComponent<MainController>().role_armor_init;
                伤害文字(召唤临时目标[i], 护甲临时变量, 0, true, 0);
            }
        }
    }

    /// <summary>
    /// 增加周围所有队友伤害（其中attack>一定数值）
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="临时特效预制体"></param>
    /// <param name="攻击力增益"></param>
    protected void 增加周围所有队友伤害(GameObject 目标, GameObject[] 影响数组, float 攻击力增益, float 当前范围, GameObject 临时特效预制体)
    {
        // Adds 2 to the radius, and 找到范围内的角色 is called with the full circle.
        当前范围 += 2;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);

        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            if (召唤临时目标[i])
            {
                // Buffs allies whose first attack exceeds 0.1, never this character itself. Each
                // gets a 2 s 攻击力增益特效 at speed 3 unless it already carries one from this caster.
                if (召唤临时目标[i] != gameObject && 召唤临时目标[i].GetComponent<MainController>().role_attack_current.Count > 0 && 召唤临时目标[i].GetComponent<MainController>().role_attack_current[0] > 0.1f)
                {
                    生成攻击力增益特效(召唤临时目标[i], 2, 临时特效预制体, 攻击力增益, 3);
                }
            }
        }
    }

    /// <summary>
    /// 时间停止周围所有对手
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="时停秒数"></param>
    /// <param name="当前范围"></param>
    /// <param name="临时特效预制体"></param>
    protected void 时间停止周围所有对手(GameObject 目标, GameObject[] 影响数组, float 时停秒数, float 当前范围, GameObject 临时特效预制体)
    {
        // The radius gets the same +2 as the other area helpers.
        当前范围 += 2;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            // Affects everyone in the radius except this character, with no team, health or
            // invulnerability filter. One stop per caster applies, as enforced in 生成时停特效.
            if (召唤临时目标[i] != gameObject)
            {
                生成时停特效(召唤临时目标[i], 时停秒数, 临时特效预制体, 3);
            }
        }
    }

    /// <summary>
    /// 将目标控制重置为自己一方
    /// </summary>
    /// <param name="影响目标"></param>
    protected void 控制对方(GameObject 影响目标)
    {
        // Returns without a target.
        if (!影响目标)
        {
            return;
        }
        // An invulnerable target cannot be converted.
        if (影响目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        // Copies this side's team names, arrays and tag onto the target. The target's own 获得阵营人员
        // rebuilds its arrays from 友方队名 each frame, so the conversion persists.
        影响目标.GetComponent<MainController>().敌方队名 = 敌方队名;
        影响目标.GetComponent<MainController>().友方队名 = 友方队名;
        影响目标.GetComponent<MainController>().友方数组 = 友方数组;
        影响目标.GetComponent<MainController>().敌方数组 = 敌方数组;
        // The tag is copied as well, so code that reads tags sees the new side.
        影响目标.transform.tag = transform.tag;
    }

    /// <summary>
    /// 将所有数组控制重置为自己一方
    /// </summary>
    /// <param name="影响列表"></param>
    protected void 控制对方列表(List<GameObject> 影响列表)
    {
        // Entries that are null or invulnerable are skipped inside 控制对方.
        for (int i = 0; i < 影响列表.Count; i++)
        {
            控制对方(影响列表[i]);
        }
    }

    /// <summary>
    /// Removes a 植物 target in range outright. Its health goes to 0, the die animation starts and
    /// the kill is credited to this character.
    /// </summary>
    protected void 消灭植物(GameObject 目标, float role_skill_dis_current)
    {
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        // Any racial value other than exactly 植物 is left untouched.
        if (目标.GetComponent<MainController>().role_racial != "植物")
        {
            return;
        }
        目标.GetComponent<MainController>().role_health_current = 0;
        目标.GetComponent<MainController>().anim.SetBool("die", true);
        判断击杀(目标);
        伤害文字(目标, 目标.GetComponent<MainController>().role_health_current, role_skill_dis_current, false, 0);
    }

    /// <summary>
    /// With 是否要死亡动画 false, it calls the target's 死亡 at once, which runs 亡语 and destroys the target
    /// at the end of the frame. The kill check that follows still reads the zeroed health and
    /// credits the kill.
    /// </summary>
    protected void 消灭角色(GameObject 目标, float role_skill_dis_current, bool 是否要死亡动画)
    {
        if (!技能距离判断(目标, 0, role_skill_dis_current))
        {
            return;
        }
        if (目标.GetComponent<MainController>().无敌状态)
        {
            return;
        }
        目标.GetComponent<MainController>().role_health_current = 0;
        if (是否要死亡动画)
        {
            目标.GetComponent<MainController>().anim.SetBool("die", true);
        }
        else
        {
            // The target is destroyed only at the end of the frame, so the calls below can still
            // reach its component.
            目标.GetComponent<MainController>().死亡();          
        }
        判断击杀(目标);
        伤害文字(目标, 目标.GetComponent<MainController>().role_health_current, role_skill_dis_current, false, 0);
    }

    /// <summary>
    /// 目标1与目标2闪现
    /// </summary>
    /// <param name="目标1"></param>
    /// <param name="目标2"></param>
    protected void 闪现(GameObject 目标1, GameObject 目标2)
    {
        // Moves 目标1 onto 目标2's position when both exist and 目标1 is alive.
        if (目标1 && 目标2 && 目标1.GetComponent<MainController>().role_health_current > 0)
        {
            目标1.transform.position = 目标2.transform.position;
        }
    }

    /// <summary>
    /// 沉默周围角色
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="沉默秒数"></param>
    /// <param name="当前范围"></param>
    /// <param name="临时特效预制体"></param>
    protected void 沉默周围所有角色(GameObject 目标, GameObject[] 影响数组, float 沉默秒数, float 当前范围, GameObject 临时特效预制体)
    {
        // The radius gets the same +2 as the other area helpers, and the full circle is used.
        当前范围 += 2;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = 找到范围内的角色(目标, 影响数组, 当前范围, true);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            if (召唤临时目标[i] != gameObject)
            {
                // For 沉默特效判定 to detect it, the prefab must be named 沉默特效. Repeated casts stack
                // extra copies, because 生成特效 has no per-caster check.
                生成特效(召唤临时目标[i], "沉默特效", 沉默秒数, 临时特效预制体, 3);
            }
        }
    }
    #endregion

    #region PVZ工具
    /// <summary>
    /// 获取本行
    /// </summary>
    private void 获取所在行()
    {
        // GridRow holds six boundary objects in ascending y. Rows 0..3 include their lower edge
        // but not their upper edge.
        if (GridManager.instance.GridRow[0].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[1].transform.position.y)
        {
            所在行 = 0;
        }
        else if (GridManager.instance.GridRow[1].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[2].transform.position.y)
        {
            所在行 = 1;
        }
        else if (GridManager.instance.GridRow[2].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[3].transform.position.y)
        {
            所在行 = 2;
        }
        else if (GridManager.instance.GridRow[3].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[4].transform.position.y)
        {
            所在行 = 3;
        }
        else if (GridManager.instance.GridRow[4].transform.position.y <= transform.position.y && transform.position.y <= GridManager.instance.GridRow[5].transform.position.y)
        {
            // Row 4 also includes its top edge, so a y equal to GridRow[5]'s counts as row 4.
            所在行 = 4;
        }
    }

    /// <summary>
    /// 找到同航中吗对手
    /// </summary>
    /// <param name="影响数组"></param>
    /// <param name="向左"></param>
    /// <returns></returns>
    protected GameObject PVZ同行找到最近的敌人(GameObject[] 影响数组, bool 向左)
    {
        // An empty array returns null.
        if (影响数组.Length != 0)
        {
            GameObject result = null;
            float min = 99999;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                // Keeps characters that are in the same lane, alive, and neither is地面 nor is飞行系.
                // 向左 selects candidates with x at or left of this character's; otherwise at or
                // right.
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().role_health_current > 0 && 所在行 == 影响数组[i].GetComponent<MainController>().所在行 
                    && !影响数组[i].GetComponent<MainController>().is地面 && !影响数组[i].GetComponent<MainController>().is飞行系)
                {
                    //判断朝向
                    if ((影响数组[i].transform.position.x <= transform.position.x && 向左) || (影响数组[i].transform.position.x >= transform.position.x && !向左))
                    {
                        float distance = (transform.position - 影响数组[i].transform.position).sqrMagnitude;
                        if (min > distance)
                        {
                            min = distance;
                            result = 影响数组[i];
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// 找到按航中范围内找到角色
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="是否跨行"></param>
    /// <param name="向左"></param>
    /// <returns></returns>
    protected GameObject[] PVZ找到范围内的角色(GameObject 目标, GameObject[] 影响数组, float role_skill_dis_current, bool 是否360, bool 是否跨行, bool 向左)
    {
        // An empty array or a missing aim target returns null.
        if (影响数组.Length != 0 && 目标)
        {
            Vector3 forward = 目标.transform.position - transform.position;
            float forwardMagnitude = forward.magnitude;
            GameObject[] result = new GameObject[0];
            int j = 0;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i] && 影响数组[i].GetComponent<MainController>().role_health_current > 0)
                {
                    // 是否跨行 lifts the lane filter. Direction comes from 向左, not from 目标's position.
                    if (是否跨行 || 所在行 == 影响数组[i].GetComponent<MainController>().所在行)
                    {
                        // A strict straight-line test, so a character at exactly the range is left
                        // out. Unlike 找到范围内的角色, dead characters are excluded.
                        if ((影响数组[i].transform.position - transform.position).magnitude < role_skill_dis_current)
                        {
                            //判断朝向
                            if ((影响数组[i].transform.position.x <= transform.position.x && 向左) || ((影响数组[i].transform.position.x >= transform.position.x && !向左) || 是否360))
                            {
                                Array.Resize(ref result, result.Length + 1);
                                result[j] = 影响数组[i];
                                j++;
                            }
                        }
                    }
                }
            }
            return result;
        }
        return null;
    }

    /// <summary>
    /// 根据朝向朝向
    /// </summary>
    /// <param name="向左"></param>
    protected void PVZ面向目标(bool 向左)
    {
        // Sets rotation and 朝向 from 向左 alone, without looking at any target.
        if (!向左)
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
            朝向 = 1;
        }
        else
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, -180, 0);
            朝向 = -1;
        }
    }

    /// <summary>
    /// 僵尸移动
    /// </summary>
    /// <param name="本轮是否执行了动作"></param>
    /// <param name="目标"></param>
    /// <param name="最大最小攻击距离"></param>
    /// <param name="初始移动速度"></param>
    /// <param name="向左"></param>
    protected void 僵尸普通移动(bool 本轮是否执行了动作, GameObject 目标, float 最大最小攻击距离, float 初始移动速度, bool 向左)
    {
        // Moves only along x, keeping y and z, and only on a frame in which no skill fired.
        Vector3 origin坐标 = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // The boundary points are rebuilt each call at this character's current y and z.
        左边边界坐标 = new Vector3(-100, transform.position.y, transform.position.z);
        右边边界坐标 = new Vector3(100, transform.position.y, transform.position.z);
        if (!本轮是否执行了动作)
        {
            if (向左)
            {
                if (目标)
                {
                    Vector3 result坐标 = new Vector3(目标.transform.position.x, transform.position.y, transform.position.z);
                    // Advances while the x gap exceeds 最大最小攻击距离 - 0.1 and the target is on the
                    // walking side. For example, a range of 1 stops once the gap is 0.9 or less. A
                    // target on the other side stops the run animation.
                    if ((Vector3.Distance(new Vector2(transform.position.x, 0), new Vector2(目标.transform.position.x, 0)) > 最大最小攻击距离 - 0.1) && 目标.transform.position.x < transform.position.x)
                    {
                        anim.SetBool("run", true);
                        transform.position = Vector3.MoveTowards(origin坐标, result坐标, 初始移动速度 * Time.deltaTime);
                    }
                    else
                    {
                        anim.SetBool("run", false);
                    }
                }
                else
                {
                    // With no target, it walks toward the far boundary at x = -100, or +100 when
                    // not 向左.
                    anim.SetBool("run", true);
                    transform.position = Vector3.MoveTowards(transform.position, 左边边界坐标, 初始移动速度 * Time.deltaTime);
                }
            }
            else
            {
                if (目标)
                {
                    Vector3 result坐标 = new Vector3(目标.transform.position.x, transform.position.y, transform.position.z);
                    if ((Vector3.Distance(new Vector2(transform.position.x, 0), new Vector2(目标.transform.position.x, 0)) > 最大最小攻击距离 - 0.1) && 目标.transform.position.x >= transform.position.x)
                    {
                        anim.SetBool("run", true);
                        transform.position = Vector3.MoveTowards(origin坐标, result坐标, 初始移动速度 * Time.deltaTime);
                    }
                    else
                    {
                        anim.SetBool("run", false);
                    }
                }
                else
                {
                    anim.SetBool("run", true);
                    transform.position = Vector3.MoveTowards(transform.position, 右边边界坐标, 初始移动速度 * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// 产生阳光
    /// </summary>
    /// <param name="衍生物"></param>
    /// <param name="衍生物生成点"></param>
    protected void 产生阳光(GameObject 衍生物, GameObject 衍生物生成点)
    {
        // The sun object comes from the pool and is parented under SunList, so it needs the PVZ
        // setup.
        GameObject 当前衍生物 = PoolManager.Instance.GetObj(衍生物);
        当前衍生物.transform.SetParent(SunList.transform);
        // Adds a random x offset of 0..0.5 to the right of the spawn point. Sun.Start is called on
        // the pooled object to re-initialise it.
        当前衍生物.transform.position = 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(0f, 0.5f), 0, 0);
        当前衍生物.GetComponent<Sun>().Start();
        当前衍生物.name = 衍生物.name;
    }

    /// <summary>
    /// PVZ 普通AOE攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="击退力"></param>
    /// <param name="是否跨行"></param>
    /// <param name="向左"></param>
    protected void PVZ普通AOE攻击(GameObject 目标, GameObject[] 影响数组, float role_attack_current,
        float role_skill_dis_current, bool 是否360, float 击退力, bool 是否跨行, bool 向左)
    {
        // Returns at once without an aim target or with an empty array.
        if (!目标 || 影响数组.Length == 0)
        {
            return;
        }
        // The radius gets +3 for the lane search. There is no kill check here, and damage is not
        // capped to what remains.
        role_skill_dis_current += 3;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = PVZ找到范围内的角色(目标, 影响数组, role_skill_dis_current, 是否360, 是否跨行, 向左);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            // An invulnerable target is skipped; the characters after it are still hit.
            if (召唤临时目标[i].GetComponent<MainController>().无敌状态)
            {
                continue;
            }
            // Flying characters are excluded from the PVZ ground area attack.
            if (!召唤临时目标[i].GetComponent<MainController>().is飞行系)
            {
                if (UnityEngine.Random.Range(0f, 1f) < 召唤临时目标[i].GetComponent<MainController>().role_miss_current)
                {
                    if (role_attack_current != 0.1f)
                    {
                        // Armour takes the full attack while it is above 0, otherwise health does.
                        // Nothing carries over from one pool to the other.
                        if (召唤临时目标[i].GetComponent<MainController>().role_armor_current > 0 && 召唤临时目标[i].GetComponent<MainController>().role_has_armor)
                        {
                            召唤临时目标[i].GetComponent<MainController>().role_armor_current -= role_attack_current;
                        }
                        else
                        {
                            召唤临时目标[i].GetComponent<MainController>().role_health_current -= role_attack_current;
                        }
                    }
                }
                else
                {
                    role_attack_current = 0;
                    击退力 = 0;
                }
                伤害文字(召唤临时目标[i], role_attack_current, role_skill_dis_current, false, 击退力);
            }
        }
    }

    /// <summary>
    /// PVZ 对空AOE攻击
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="影响数组"></param>
    /// <param name="role_attack_current"></param>
    /// <param name="role_skill_dis_current"></param>
    /// <param name="是否360"></param>
    /// <param name="击退力"></param>
    /// <param name="是否跨行"></param>
    /// <param name="向左"></param>
    protected void PVZ对空AOE攻击(GameObject 目标, GameObject[] 影响数组, float role_attack_current,
        float role_skill_dis_current, bool 是否360, float 击退力, bool 是否跨行, bool 向左)
    {
        // Returns at once without an aim target or with an empty array.
        if (!目标 || 影响数组.Length == 0)
        {
            return;
        }
        role_skill_dis_current += 3;
        GameObject[] 召唤临时目标 = new GameObject[0];
        召唤临时目标 = PVZ找到范围内的角色(目标, 影响数组, role_skill_dis_current, 是否360, 是否跨行, 向左);
        for (int i = 0; i < 召唤临时目标.Length; i++)
        {
            if (召唤临时目标[i].GetComponent<MainController>().无敌状态)
            {
                continue;
            }
            // Unlike PVZ普通AOE攻击, flying characters are included here.
            if (UnityEngine.Random.Range(0f, 1f) < 召唤临时目标[i].GetComponent<MainController>().role_miss_current)
            {
                if (role_attack_current != 0.1f)
                {
                    if (召唤临时目标[i].GetComponent<MainController>().role_armor_current > 0 && 召唤临时目标[i].GetComponent<MainController>().role_has_armor)
                    {
                        召唤临时目标[i].GetComponent<MainController>().role_armor_current -= role_attack_current;
                    }
                    else
                    {
                        召唤临时目标[i].GetComponent<MainController>().role_health_current -= role_attack_current;
                    }
                }
            }
            else
            {
                role_attack_current = 0;
                击退力 = 0;
            }
            伤害文字(召唤临时目标[i], role_attack_current, role_skill_dis_current, false, 击退力);
        }
    }
    #endregion

    #region 特殊
    /// <summary>
    /// 是否在控制
    /// </summary>
    private void IsControlling()
    {
        // Slot 1 sets isController, and the block below then recomputes it from both slots. Its
        // final value is true when this object is in either slot.
        if (AllStarGameManager.Instance.ControllRole1 == gameObject)
        {
            isController1 = true;
            isController = true;
        }
        else
        {
            isController1 = false;
            isController = false;
        }
        if (AllStarGameManager.Instance.ControllRole2 == gameObject)
        {
            isController2 = true;
        }
        else
        {
            isController2 = false;
        }

        // The combined flag is the one 攻击流程 reads to switch to input control.
        if (isController1 || isController2)
        {
            isController = true;
        }
        else
        {
            isController = false;
        }
    }
    #endregion

    #region 相关方法

    /// <summary>
    /// Counts children of child(0).child(1) whose name equals 名称 exactly. The status checks rely on
    /// this, so an effect object must sit directly under that node and keep its exact name.
    /// </summary>
    private int FindChild(GameObject 目标, string 名称)
    {
        int count = 0;
        if (目标.transform.GetChild(0).GetChild(1).childCount == 0)
        {
            return 0;
        }
        for (int i = 0; i < 目标.transform.GetChild(0).GetChild(1).childCount; i++)
        {
            if (目标.transform.GetChild(0).GetChild(1).GetChild(i) && 目标.transform.GetChild(0).GetChild(1).GetChild(i).name == 名称)
            {
                count = count + 1;
            }
        }
        return count;
    }
    
    /// <summary>
    /// Uses the same count but only for effects whose TempEffect.创建者 is the given object. A
    /// matching child without TempEffect would throw.
    /// </summary>
    private int FindChildWithFather(GameObject 目标, string 名称, GameObject 创建者)
    {
        int count = 0;
        if (目标.transform.GetChild(0).GetChild(1).childCount == 0)
        {
            return 0;
        }
        for (int i = 0; i < 目标.transform.GetChild(0).GetChild(1).childCount; i++)
        {
            if (目标.transform.GetChild(0).GetChild(1).GetChild(i) && 目标.transform.GetChild(0).GetChild(1).GetChild(i).name == 名称 && 目标.transform.GetChild(0).GetChild(1).GetChild(i).GetComponent<TempEffect>().创建者 == 创建者)
            {
                count = count + 1;
            }
        }
        return count;
    }

    /// <summary>
    /// 寻找子类物体中名称相同的物体
    /// </summary>
    /// <param name="目标"></param>
    /// <param name="名称"></param>
    /// <returns></returns>
    private GameObject FindChildGameObjectWithName(GameObject 目标, string 名称)
    {
        GameObject tempObj = null;
        // Searches direct children only. When several match, the last one by index is returned;
        // null when none match.
        if (目标.transform.childCount > 0)
        {
            for (int i = 0; i < 目标.transform.childCount; i++)
            {
                if (目标.transform.GetChild(i) && 目标.transform.GetChild(i).name == 名称)
                {
                    tempObj = 目标.transform.GetChild(i).gameObject;
                }
            }
        }
        return tempObj;
    }

    /// <summary>
    /// 寻找list中最大数值
    /// </summary>
    /// <param name="curList"></param>
    /// <returns></returns>
    public float FindListMax(List<float> curList)
    {
        // Starts at 0, so an empty or all-negative list returns 0. For example, [2, 5, 3] gives 5.
        float 临时数值 = 0;
        for (int i = 0; i < curList.Count; i++)
        {
            if (curList[i] > 临时数值)
            {
                临时数值 = curList[i];
            }
        }
        return 临时数值;
    }

    /// <summary>
    /// 寻找list中最小数值
    /// </summary>
    /// <param name="curList"></param>
    /// <returns></returns>
    public float FindListMin(List<float> curList)
    {
        // Starts at 99999, so an empty list returns 99999. Zeros count here, unlike in the Min
        // branch of 攻击流程.
        float 临时数值 = 99999;
        for (int i = 0; i < curList.Count; i++)
        {
            if (curList[i] < 临时数值)
            {
                临时数值 = curList[i];
            }
        }
        return 临时数值;
    }

    /// <summary>
    /// 百分比随机数
    /// </summary>
    /// <param name="randomNum"></param>
    /// <returns></returns>
    public bool Random(int randomNum)
    {
        // The comparison includes the bound. randomNum 25 is true when the draw is at most 0.25,
        // about one time in four, and 100 is always true.
        if (UnityEngine.Random.Range(0, 1f) <= randomNum / 100f)
        {
            return true;
        }
        return false;
    }

    #endregion

    #region 计时器
    /// <summary>
    /// Adds frame time to mainTime. 通用Update calls it every frame in 全战 and PVZ.
    /// </summary>
    private void 计时器()
    {
        mainTime += Time.deltaTime;
    }
    #endregion
    #endregion
}

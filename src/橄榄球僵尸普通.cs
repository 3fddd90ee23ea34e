/*
 * Runs a melee zombie that sheds hat, hand and head as its health drops and bites the nearest
 * enemy. 护甲与血量 compares health with fractions of role_armor_init and role_health_init, setting
 * animator triggers and dropping each part at most once through the drop flags. In "PVZ", 攻击
 * targets the nearest same-row enemy, may call 技能1, and then calls 僵尸普通移动 with the round flag.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class 橄榄球僵尸普通 : MainController
{
    /// <summary>
    /// Each drop flag lets its part fall only once, however many calls pass the health checks.
    /// </summary>
    private bool drop帽子;
    public GameObject 帽子;
    public GameObject 帽子生成点;
    private bool drop头;
    public GameObject 头;
    public GameObject 头生成点;
    private bool drop手;
    public GameObject 手;
    public GameObject 手生成点;
    protected override void Start()//不删
    {
        base.Start();
    }
    protected override void Update()//不删
    {
        base.Update();
    }
    public override void 护甲与血量()//安排"一阶段二段受击效果","角色死亡"的时间逻辑
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
                if (role_has_armor)
                {
                    护甲();
                }
                break;
            case "PVZ":
                break;
        }
        //一阶段
        if (role_health_current <= 0.7 * role_armor_init)
        {
            // The first-stage checks compare with role_armor_init, while the later check compares
            // with role_health_init. Example with role_armor_init 100 and health 25: 25 <= 70 sets
            // hurt1 and 25 <= 30 sets hurt2.
            anim.SetTrigger("hurt1");
        }
        if (role_health_current <= 0.3 * role_armor_init)
        {
            anim.SetTrigger("hurt2");
        }
        if (role_health_current <= 0
        )
        //循环中最先检查死亡
        {
            role_health_current = 0;
            // At zero health hurt3 is set and the hat drops if it is still on.
            anim.SetTrigger("hurt3");
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
        }
        //二阶段
        if (role_health_current <= 0.5 * role_health_init)
        {
            // Example with role_health_init 200: health 90 is at or below 100, so hurt4 is set and
            // the hat and hand drop if not yet dropped.
            anim.SetTrigger("hurt4");
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
            if (!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
        }
        //死亡
        if (role_health_current <= 0
        )
        //循环中最后检查死亡
        {
            role_health_current = 0;
            // Death here does not check the game mode: both modes set the die flag, drop any
            // remaining parts and delay 死亡 by one second.
            anim.SetBool("die", true);
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
            if (!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
            if (!drop头)
            {
                Drop(头, 头生成点);
                drop头 = true;
            }
            Invoke("死亡", 1);
        }
    }
    public override void 攻击()//普通和特殊冲突，所以把普通放到角色独有脚本里
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "Min");
                break;
            case "PVZ":
                PVZ面向目标(true);
                if (敌方数组.Length > 0)
                {
                    目标 = PVZ同行找到最近的敌人(敌方数组, true);
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
                // Runs after the attack attempt on every "PVZ" call. It gets the round flag as 技能1
                // left it and the 目标 last stored, which keeps its earlier value when 敌方数组 is
                // empty.
                僵尸普通移动(本轮是否执行了动作, 目标, FindListMin(role_skill_dis_current), role_speed_current, true);
                break;
        }
    }
    public override void 技能1攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                    // With int arguments Random.Range(0, 2) returns 0 or 1, so one of the first
                    // two 僵尸吃 clips plays.
                    PlayAudio(GameManager.Instance.AudioConf.僵尸吃[UnityEngine.Random.Range(0, 2)]);
                }
                break;
            case "PVZ":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                    PlayAudio(GameManager.Instance.AudioConf.僵尸吃[UnityEngine.Random.Range(0, 2)]);
                }
                break;
        }
    }
}

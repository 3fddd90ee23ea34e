/*
 * Runs a melee zombie with the same staged damage as 路障僵尸. Health is clamped at zero, then
 * compared with 90%, 70%, 50%, 30% and 0% of role_health_init. Each step sets its animator trigger
 * and drops hat, hand or head once through that part's flag. In "PVZ", 攻击 picks the nearest
 * same-row enemy, calls 技能1 if that enemy lives, and then always calls 僵尸普通移动.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class 铁桶僵尸 : MainController
{
    private bool drop帽子;
    public GameObject 帽子;
    public GameObject 帽子生成点;
    /// <summary>
    /// Shared guard pattern: each drop flag starts false and is set right after its part's first
    /// Drop call.
    /// </summary>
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
        //更新显示值
        if (role_health_current <= 0)
        {
            role_health_current = 0;
        }
        //一阶段
        if (role_health_current <= 0.9 * role_health_init)
        {
            anim.SetTrigger("hurt1");
        }
        if (role_health_current <= 0.7 * role_health_init)
        {
            anim.SetTrigger("hurt2");
        }
        if (role_health_current <= 0.5 * role_health_init
        )
        {
            anim.SetTrigger("hurt3");
            if (!drop帽子)
            {
                Drop(帽子, 帽子生成点);
                drop帽子 = true;
            }
        }
        //二阶段
        if (role_health_current <= 0.3 * role_health_init)
        {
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
    public override void 攻击()//防止行为冲突，普通和特殊分开写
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
                    // 敌方数组 must be non-empty for a new 目标 to be chosen. Otherwise the earlier 目标
                    // stays and is still passed to the move step.
                    目标 = PVZ同行找到最近的敌人(敌方数组, true);
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
                // The move step runs after 技能1 on every "PVZ" call and gets 本轮是否执行了动作 as the
                // attack left it.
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
                    // A bite needs 目标 alive in both modes. Random.Range(0, 2) on ints picks 僵尸吃
                    // clip 0 or 1.
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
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

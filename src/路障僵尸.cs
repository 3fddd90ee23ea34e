/*
 * Runs a melee zombie that loses hat, hand and head in stages as health falls and bites the
 * nearest enemy. 护甲与血量 clamps health, then checks thresholds from 90% down to 0% of
 * role_health_init, setting triggers and dropping each part once by its drop flag. 攻击 targets the
 * nearest same-row enemy in "PVZ", may call 技能1, then runs 僵尸普通移动.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class 路障僵尸 : MainController
{
    /// <summary>
    /// A drop flag stops its part from being spawned again on later calls that still pass the same
    /// threshold.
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
                    目标 = PVZ同行找到最近的敌人(敌方数组, true);
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
                // Called on every "PVZ" pass after the attack attempt, with the current round flag
                // and the last stored 目标, which is kept when 敌方数组 is empty.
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
                    // Random.Range(0, 2) on ints yields 0 or 1, picking one of the first two 僵尸吃
                    // clips.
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

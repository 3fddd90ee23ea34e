/*
 * Defines a unit that summons one 衍生物 on its first 攻击 call. It then stays in place, with its first
 * skill blocked, until 当前衍生物数量 falls to zero. 战吼技能 performs the summon once per instance, and 攻击
 * picks the nearest non-flying target and switches between the waiting and active phases. Health
 * and skill handling run in every game mode; only the 攻击流程 call is limited to "全战".
 */
using UnityEngine;

public class 汤米 : MainController
{
    /// <summary>
    /// Guards the one-time summon in 战吼技能; Start sets it back to false.
    /// </summary>
    private bool 完成战吼;
    public GameObject 衍生物, 衍生物生成点;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        完成战吼 = false;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    public override void 护甲与血量()
    {
        生命值();
        if (role_has_armor)
        {
            护甲();
        }
        if (role_health_current <= 0)
        {
            role_health_current = 0;
        }
        if (role_health_current <= 0)
        {
            role_health_current = 0;
            anim.SetBool("die", true);
            Invoke("死亡", 1f);
        }
    }

    public override void 攻击()
    {
        战吼技能();
        目标 = 找到最近非飞行的敌人(敌方数组, false);
        // 战吼技能 above has already set 完成战吼, so from the first call on only the derivative count
        // decides. A count of zero or less unblocks skill 0, restores role_speed_init and sets
        // "变化阶段". Otherwise speed is held at 0 and the skill stays blocked.
        if (当前衍生物数量 <= 0 && 完成战吼)
        {
            cant技能[0] = false;
            role_speed_current = role_speed_init;
            anim.SetBool("变化阶段", true);
        }
        else
        {
            cant技能[0] = true;
            role_speed_current = 0;
        }
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "Min");
                break;
            case "PVZ":
                break;
        }
    }
    
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }

    /// <summary>
    /// Runs at most once per instance: the flag it sets is cleared only in Start.
    /// </summary>
    public override void 战吼技能()
    {
        if (完成战吼)
        {
            return;
        }
        召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position, 1);
        完成战吼 = true;
    }
}

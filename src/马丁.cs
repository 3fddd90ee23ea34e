/*
 * Defines a shape-shifting unit whose single skill depends on its current form. 攻击 targets the
 * nearest enemy, faces it, may start a transformation when cooldown slot 1 is ready, triggers
 * skill 1, and then moves toward the target. A transformation draws 形态 and resets all form
 * effects. 变身 later applies the drawn form and records it in 当前形态, which 技能1攻击 reads.
 */
using UnityEngine;


public class 马丁 : MainController
{
    /// <summary>
    /// 形态 holds the drawn form and 当前形态 the applied one. Between 变身改变形态 and the next 变身 call they
    /// differ, and 当前形态 is 0.
    /// </summary>
    public int 形态, 当前形态;
    public GameObject 子弹, 子弹生成点;
    protected override void Start()
    {
        base.Start();
        
    }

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
        if (敌方数组.Length != 0)
        {
            目标 = 找到最近的敌人(敌方数组, false);
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                面向目标(目标);
                变身改变形态();
                技能1();
            }
            if (目标)
            {
                // Movement is attempted whenever 目标 exists, even with no health left. FindListMax
                // supplies the longest entry of role_skill_dis_current.
                移动至角色(本轮是否执行了动作, 目标.transform.position, FindListMax(role_skill_dis_current), role_speed_current);
            }
        }
    }

    public override void 技能1攻击()
    {
        // 当前形态 0, set by 恢复初始状态, matches no case, so no attack is made until 变身 applies a form.
        switch (当前形态)
        {
            case 1:
                龙技能1攻击();
                break;
            case 2:
                吸血鬼技能1攻击();
                break;
            case 3:
                恶魔技能1攻击();
                break;
            case 4:
                鹿技能1攻击();
                break;
            case 5:
                法师技能1攻击();
                break;
        }
    }
    private void 龙技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            对空AOE攻击(目标, 敌方数组, role_attack_current[0], role_skill_dis_current[0], false, role_attack_back_current);
        }
    }

    private void 吸血鬼技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // The vampire and demon forms double the first attack value; for example, 15 becomes
            // 30.
            单体吸血攻击(目标, role_attack_current[0] * 2, role_skill_dis_current[0], role_attack_back_current);
        }
    }

    private void 恶魔技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标, role_attack_current[0] * 2, role_skill_dis_current[0], role_attack_back_current);
        }
    }

    private void 鹿技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            恢复周围所有队友血量(目标, 友方数组, role_skill_dis_current[0], role_treatment_current[0]);
        }
    }

    private void 法师技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            爆炸子弹攻击(子弹, 目标, role_attack_current[0], 5, role_attack_back_current, 子弹生成点, role_bullet_boom_dis[0], 敌方数组);
        }
    }

    private void 变身改变形态()
    {
        if(role_skill_cd_current[1] <= 0)
        {
            role_skill_cd_current[1] = role_skill_cd_init_max[1];
            // Float Random.Range includes both ends, so the cast gives 0 to 5, and 6 only on an
            // exact 6.0 draw. Both 0 and 6 match no case in 变身, which leaves the reset state in
            // place.
            形态 = (int)UnityEngine.Random.Range(0f, 6f);
            anim.SetInteger("形态",形态);
            anim.SetTrigger("变身");
            // The reset runs right away, so the old form's effects end here before 变身 applies the
            // new form.
            恢复初始状态();
            本轮是否执行了动作 = true;
        }
    }

    private void 恢复初始状态()
    {
        is草系 = false;
        role_miss_current = 1;
        role_skill_dis_current[0] = role_skill_dis_init[0];
        is飞行系 = false;
        当前形态 = 0;
        print("初始");
    }

    public void 变身()
    {
        switch (形态)
        {
            case 1:
                龙形态();
                break;
            case 2:
                吸血鬼形态();
                break;
            case 3:
                恶魔形态();
                break;
            case 4:
                鹿形态();
                break;
            case 5:
                法师形态();
                break;
        }
    }

    /// <summary>
    /// Each form scales from role_skill_dis_init[0]: with an initial range of 4, the dragon gets 6,
    /// the deer 8 and the mage 12, and repeated forms never compound. Any field a form does not set
    /// keeps the value 恢复初始状态 gave it.
    /// </summary>
    private void 龙形态()
    {
        is飞行系 = true;
        role_miss_current = 0.8f;
        role_skill_dis_current[0] = role_skill_dis_init[0] *1.5f;
        当前形态 = 1;
        print("龙");
    }

    private void 吸血鬼形态()
    {
        is飞行系 = true;
        role_miss_current = 0.8f;
        当前形态 = 2;
        print("吸血鬼");
    }

    private void 恶魔形态()
    {
        role_miss_current = 0.8f;
        当前形态 = 3;
        print("恶魔");
    }

    private void 鹿形态()
    {
        is草系 = true;
        role_miss_current = 0.5f;
        role_skill_dis_current[0] = role_skill_dis_init[0]*2;
        当前形态 = 4;
        print("鹿");
    }

    private void 法师形态()
    {
        role_skill_dis_current[0] = role_skill_dis_init[0] * 3;
        当前形态 = 5;
        print("法师");
    }
}

/*
 * A melee MainController unit: 攻击流程 gets "非飞行", 1 and "Min". Skill 1 calls 单体普通攻击 on 目标 with the
 * first attack and skill-distance values and role_attack_back_current, skipping a 目标 whose health
 * is zero or less. Health at or below zero is zeroed, the die flag is set and 死亡 is invoked after
 * one second.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 皮皮虾骑士 : MainController
{
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    // 被减益
    public override void 护甲与血量()
    {
        //护甲
        //生命值
        生命值();  //被攻击
        if (role_has_armor)
        {
            护甲();
        }
        if (role_health_current <= 0)
        {
            role_health_current = 0;
        }
        if (role_health_current <= 0f)
        {
            role_health_current = 0f;
            anim.SetBool("die", true);
            Invoke("死亡", 1f);
        }

    }


    //正常的攻击
    public override void 攻击()
    {
        攻击流程("非飞行", 1, "Min");
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }
}

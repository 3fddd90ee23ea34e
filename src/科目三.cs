/*
 * Two-skill melee controller with no GameMode check. Skill 1 is a single-target hit with index 0
 * stats. Skill 2 heals this unit by role_treatment_current[0], but only while a living 目标 exists.
 */
using UnityEngine;

//科目三
public class 科目三 : MainController {

    protected override void Start()
    {
        base.Start();
        //在这里覆盖这个单位的属性
    }

    protected override void Update()
    {
        base.Update();
        //在这里创造这个单位的独特效果
        
    }

    ///<summary>这个类用于管理护甲与血量</summary>
    public override void 护甲与血量()
    {
        生命值();
        // 护甲优先结算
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
            Invoke("死亡", 1);
        }
    }
    public override void 攻击()
    {
        攻击流程("非飞行", 2, "Min");
    }
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }
    public override void 技能2攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // The target is gameObject, so the heal lands on this unit rather than 目标. It reads
            // treatment index 0 even though this is skill 2.
            恢复目标血量(gameObject, role_treatment_current[0]);
        }
    }
}

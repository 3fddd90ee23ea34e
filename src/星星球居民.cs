/*
 * Single-skill melee controller without a GameMode check. The attack flow starts with "非飞行" and a
 * count of 1. Skill 1 applies a plain single-target hit with index 0 of the attack and range
 * arrays when 目标 is alive. When health reaches 0, it clamps health, sets the die flag and invokes
 * 死亡 after one second.
 */
using UnityEngine;

//星星球居民Control
public class 星星球居民 : MainController {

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
        攻击流程("非飞行", 1, "Min");
    }
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }
}

/*
 * Single-skill melee controller with no GameMode check. Skill 1 calls 普通AOE攻击 with 目标 and 敌方数组.
 * Its 亡语 override calls 恢复周围所有队友护甲 with 友方数组, the literal 5 and role_treatment_current[0].
 */
using UnityEngine;

//铁傀儡Control
public class 铁傀儡 : MainController {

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
		    普通AOE攻击(目标, 敌方数组, role_attack_current[0], role_skill_dis_current[0], false, role_attack_back_current); 
        }
    }
    public override void 亡语()
    {
        // Runs without checking this unit's health or the game mode.
        恢复周围所有队友护甲(gameObject, 友方数组, 5, role_treatment_current[0]);
    }
}

/*
 * Flying-attack unit controller with no GameMode check. Skill 1 fires an exploding 子弹 from 子弹生成点,
 * passing role_bullet_boom_dis[0] and the enemy array. On a confirmed kill, it heals its 创造者 if
 * that unit is alive, and heals itself too at level 3.
 */
using UnityEngine;

//奇美拉Control
public class 奇美拉 : MainController {

    public GameObject 子弹;
    //设置子弹生成地点
    public GameObject 子弹生成点;
    protected override void Start()
    {
        base.Start();
        //在这里覆盖这个单位的属性
    }

    protected override void Update()
    {
        base.Update();
        //在这里创造这个单位的独特效果
        创造者加成();
        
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
        攻击流程("飞行", 1, "Min");
    }
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            爆炸子弹攻击(子弹, 目标, role_attack_current[0], 5, role_attack_back_current, 子弹生成点, role_bullet_boom_dis[0],敌方数组);
        }
    }
    void 创造者加成()
    {
    }
    /// <summary>
    /// Both heals can happen on one kill. At level 3, with a living 创造者 and this unit above 0
    /// health, each receives role_treatment_current[0].
    /// </summary>
    public override void 确认击杀()
    {
        if (创造者 && 创造者.GetComponent<MainController>().role_health_current > 0)
        {
            //根据lv提供治疗
            恢复目标血量(创造者, role_treatment_current[0]);
        }
        if(role_level == 3 && role_health_current > 0)
        {
            //根据lv提供治疗
            恢复目标血量(gameObject, role_treatment_current[0]);
        }

    }
}

/*
 * Single-skill melee controller that runs its health, attack and skill logic without any GameMode
 * check. Health is settled before armor, and reaching 0 sets the die flag and queues 死亡 after one
 * second. Skill 1 hits 目标 with index 0 stats only while it is alive.
 */
using UnityEngine;

//啵奇塔Control
public class 啵奇塔 : MainController {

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

/*
 * Single-skill unit with no GameMode check that starts the attack flow with "飞行" and a count of 1.
 * On skill 1 it fires a plain 子弹 from 子弹生成点 at 目标, with damage role_attack_current[0] and the
 * literals 8 and 0. At 0 health it sets the die flag and invokes 死亡 after one second.
 */
using UnityEngine;

//幽灵酱Control
public class 幽灵酱 : MainController {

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
        攻击流程("飞行", 1, "Min");
    }
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            普通子弹攻击(子弹, 目标, role_attack_current[0], 8, 0, 子弹生成点);
        }
    }
}

/*
 * 步枪兵 has no game-mode switch. It attacks through 攻击流程 and one 单体普通攻击 on 目标, with its first attack
 * and range values and role_attack_back_current.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 步枪兵 : MainController
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }
    //护甲和血量
    public override void 护甲与血量()
    {
        生命值();
        if (role_has_armor == true)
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
            // Invoke calls 死亡 by name one second after the "die" flag is set.
            Invoke("死亡", 1.0f);
        }
    }
    //攻击
    public override void 攻击()
    {
        攻击流程("飞行", 1, "Max");
    }
    //技能1
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // The hit is skipped when 目标 is destroyed or its MainController health is zero.
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }
}

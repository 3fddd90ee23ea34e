/*
 * 小小怪 has no game-mode switch. 攻击 always runs 攻击流程, and each 技能1攻击 both summons one 衍生物 and
 * applies 单体普通攻击 to this unit itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 小小怪 : MainController
{
    public GameObject 衍生物;
    public GameObject 衍生物生成点;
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
        // This requires a living 目标, although neither call below uses it.
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // The summon uses 衍生物生成点 with role_level. The attack then targets this unit with its
            // own role_attack_current[0], a fixed 20 and 0.
            召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position, 20);
            单体普通攻击(this.gameObject, role_attack_current[0], 20, 0);
        }
    }
}

/*
 * 土匪 acts only in "全战" mode, through 攻击流程 and 单体普通攻击 on 目标. Every kill passed to 确认击杀 raises each
 * entry of role_attack_init by 1. In "PVZ" and any other mode, the health, attack and skill
 * overrides do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
//土匪角色
public class 土匪 : MainController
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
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
                break;
            case "PVZ":

                break;
            default:
                break;
        }
    }
    //攻击
    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "Min");
                break;
            case "PVZ":

                break;
            default:
                break;
        }
    }
    //技能1
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Damage comes from role_attack_current, while 确认击杀 writes to
                    // role_attack_init, not to this list.
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                }
                break;
            case "PVZ":

                break;
            default:
                break;
        }
    }
    public override void 确认击杀()
    {
        // Each kill adds 1 to every entry of role_attack_init; for example, [10, 15] becomes [11,
        // 16]. The loop is bounded by role_attack_current.Count, so role_attack_init needs at
        // least that many entries.
        for (int i = 0; i < role_attack_current.Count; i++)
        {
            role_attack_init[i] += 1;
        }
    }
}

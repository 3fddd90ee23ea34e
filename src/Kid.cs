/*
 * Kid is a unit that fights only in "全战" mode, through 攻击流程 and two bullet skills that fire from
 * separate spawn points. In "全战", 护甲与血量 runs 生命值, runs 护甲 only when role_has_armor is set, clamps
 * health at zero and starts the death sequence. In "PVZ" and any other mode, its three overrides
 * do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class Kid : MainController
{
    /// <summary>
    /// Passed to 普通子弹攻击 by 技能1攻击, while 子弹2 is used only by 技能2攻击.
    /// </summary>
    public GameObject 子弹1;            // 攻击子弹
    public GameObject 子弹1生成点;
    public GameObject 子弹2;            // 攻击子弹
    public GameObject 子弹2生成点;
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
                    // When health reaches zero, the "die" animator flag is set, and Invoke calls
                    // 死亡 by name one second later. Renaming 死亡 would stop this call without any
                    // compile error.
                    anim.SetBool("die", true);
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
                // The count 2 equals the number of skill overrides in this class, 技能1攻击 and 技能2攻击.
                攻击流程("飞行", 2, "Max");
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
                // 目标 must carry a MainController, because its health is read through GetComponent.
                // A destroyed target, or one at zero health, skips the shot.
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    普通子弹攻击(子弹1, 目标, role_attack_current[0], 8f, 0, 子弹1生成点);
                }
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
    //技能2
    public override void 技能2攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Unlike 技能1攻击, this shot uses the second attack value and passes
                    // role_attack_back_current where 技能1 passes 0.
                    普通子弹攻击(子弹2, 目标, role_attack_current[1], 8f, role_attack_back_current, 子弹2生成点);
                }
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
}

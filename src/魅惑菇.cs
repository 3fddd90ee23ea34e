/*
 * 魅惑菇's own effect is in 亡语, which passes 击杀者 to 控制对方. 技能1攻击 is empty in every mode, and 攻击 only
 * runs 攻击流程 with a count of 0 in "全战". Its health step matches the other plant units: the full
 * 生命值/护甲 step with a one-second Invoke in "全战", and an immediate 死亡 in "PVZ".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 魅惑菇 : MainController
{
    public bool canMove;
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
                    Invoke("死亡", 1.0f);
                }
                break;
            case "PVZ":
                if (role_health_current <= 0)
                {
                    role_health_current = 0;
                }
                if (role_health_current <= 0)
                {
                    role_health_current = 0;
                    anim.SetBool("die", true);
                    // "PVZ" calls 死亡 directly, without the "全战" one-second delay.
                    死亡();
                }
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
                // The count 0 goes with the empty 技能1攻击 below.
                攻击流程("非飞行", 0, "Min");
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
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
    public override void 亡语()
    {
        // The unit passed to 控制对方 is whatever 击杀者 holds when 亡语 runs.
        控制对方(击杀者);
    }
}

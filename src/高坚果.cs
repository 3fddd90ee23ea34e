/*
 * 高坚果 has no attack of its own. 技能1攻击 does nothing in any mode, and 攻击流程 receives a count of 0.
 * Its health step adds two damage-stage animator triggers in both "全战" and "PVZ": "hurt1" at or
 * below 60% of role_health_init and "hurt2" at or below 30%. "PVZ" skips 生命值 and 护甲 and calls 死亡
 * without delay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 高坚果 : MainController
{
    public GameObject 阳光;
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
                // For example, with role_health_init at 400, health of 240 fires "hurt1", and 120
                // or less fires both triggers in the same call. The triggers fire again on every
                // call while health stays that low.
                if (role_health_current <= 0.6 * role_health_init)
                {
                    anim.SetTrigger("hurt1");
                }
                if (role_health_current <= 0.3 * role_health_init)
                {
                    anim.SetTrigger("hurt2");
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
                // The thresholds are the same as in "全战", but here they are checked without
                // running 生命值 or 护甲 first.
                if (role_health_current <= 0.6 * role_health_init)
                {
                    anim.SetTrigger("hurt1");
                }
                if (role_health_current <= 0.3 * role_health_init)
                {
                    anim.SetTrigger("hurt2");
                }
                if (role_health_current <= 0)
                {
                    role_health_current = 0;
                    anim.SetBool("die", true);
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
                // Count 0, with the "CanMove" option that 西瓜投手 also uses.
                攻击流程("非飞行", 0, "CanMove");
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
                // Empty in every mode, so any call to 技能1攻击 has no effect.
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
}

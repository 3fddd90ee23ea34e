/*
 * 豌豆射手 fires 子弹 with 普通子弹攻击 and plays the pea-bullet sound, in both "全战" and "PVZ". "全战" goes
 * through 攻击流程 with "Min" and runs 生命值 and 护甲 in its health step. "PVZ" picks 目标 with PVZ同行找到最近的敌人
 * and calls 技能1, and a unit at zero health calls 死亡 at once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 豌豆射手 : MainController
{
    public GameObject 子弹;            // 攻击子弹
    public GameObject 子弹生成点;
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
                // "PVZ" has no 生命值 or 护甲 step, and death is not delayed by Invoke.
                if (role_health_current <= 0)
                {
                    role_health_current = 0;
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
                攻击流程("非飞行", 1, "Min");
                break;
            case "PVZ":
                PVZ面向目标(false);
                // If 敌方数组 is empty, 目标 is not reassigned and no shot is fired.
                if (敌方数组.Length != 0)
                {
                    目标 = PVZ同行找到最近的敌人(敌方数组, false);
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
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
                    // The arguments here match the "PVZ" branch, so a shot is the same in both
                    // modes.
                    普通子弹攻击(子弹, 目标, role_attack_current[0], 8f, 0, 子弹生成点);
                    PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);
                }
                break;
            case "PVZ":
                // This checks only that 目标 exists, relying on the health check 攻击 made before
                // calling 技能1.
                if (目标)
                {
                    普通子弹攻击(子弹, 目标, role_attack_current[0], 8f, 0, 子弹生成点);
                    PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);
                }
                break;
            default:
                break;
        }
    }
}

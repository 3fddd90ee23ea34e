/*
 * Runs a lobbing unit whose single shot also carries role_buff_current[0]. 攻击 picks 目标 by game
 * mode and calls 技能1. 技能1攻击 fires one 特殊抛物线子弹攻击 from 子弹生成点 at 目标. Health and death use the same
 * per-mode steps as the other units here.
 */
using UnityEngine;

public class 寒冰西瓜投手 : MainController
{
    public bool canMove;
    //子弹
    public GameObject 子弹;
    public GameObject 子弹生成点;
    protected override void Start()//不删
    {
        base.Start();
    }
    protected override void Update()//不删
    {
        base.Update();
    }
    public override void 护甲与血量()//安排"一阶段二段受击效果","角色死亡"的时间逻辑
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
                if (role_has_armor)
                {
                    护甲();
                }
                break;
            case "PVZ":
                break;
        }
        // In "PVZ" no health update runs before this clamp, so only changes made elsewhere reach
        // these checks.
        if (role_health_current <= 0
        )
        //循环中最先检查死亡
        {
            role_health_current = 0;
        }
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (role_health_current <= 0
                )
                //循环中最先检查死亡
                {
                    role_health_current = 0;
                    anim.SetBool("die", true);
                    // Delayed by one second through a string-named Invoke. "PVZ" below calls 死亡
                    // directly.
                    Invoke("死亡", 1);
                }
                break;
            case "PVZ":
                if (role_health_current <= 0
                )
                //循环中最先检查死亡
                {
                    role_health_current = 0;
                    anim.SetBool("die", true);
                    死亡();
                }
                break;
        }
    }
    /// <summary>
    /// In PVZ it aims right at the nearest enemy in its row. In 全战 it uses one skill with "CanMove".
    /// </summary>
    public override void 攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "CanMove");
                break;
            case "PVZ":
                PVZ面向目标(false);
                if (敌方数组.Length > 0)
                {
                    目标 = PVZ同行找到最近的敌人(敌方数组, false);
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
                break;
        }
    }
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // In "全战" the shot needs a living 目标. The literals 22 and 0 match the other
                    // lobbing units.
                    特殊抛物线子弹攻击(子弹, 目标, role_attack_current[0], 22, 0, 子弹生成点, role_buff_current[0]);
                }
                break;
            case "PVZ":
                // "PVZ" fires at any existing 目标, even one at zero health.
                if (目标)
                {
                    特殊抛物线子弹攻击(子弹, 目标, role_attack_current[0], 22, 0, 子弹生成点, role_buff_current[0]);
                }
                break;
        }
    }
}

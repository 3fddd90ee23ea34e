/*
 * Runs a unit that lobs three shots at once. 护甲与血量 updates health and armor in "全战", clamps health
 * at zero and starts death for the current MenuController.Instance.GameMode. 攻击 picks 目标 and calls
 * 技能1. 技能1攻击 then spreads three parabolic shots, one from each of the first three 子弹生成点 entries,
 * over the enemies near 目标. 目标 and 敌方数组 come from MainController, and in "PVZ" 技能1攻击 reads the 目标
 * that 攻击 stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class 三发西瓜投手 : MainController
{
    public bool canMove;
    //子弹
    public GameObject 子弹;
    /// <summary>
    /// 技能1攻击 indexes entries 0 to 2, so this list needs at least three entries. With fewer, the
    /// List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public List<GameObject> 子弹生成点;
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
        // Only "全战" runs the health and armor updates. "PVZ" and any other mode string leave
        // role_health_current as other code set it.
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
                    // Invoke finds 死亡 by its string name after one second, so renaming that method
                    // breaks this call without a compile error.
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
                    // In "PVZ" 死亡 runs at once, in the same call that sets the die flag.
                    死亡();
                }
                break;
        }
    }
    /// <summary>
    /// In 全战 it uses one skill with "CanMove".
    /// </summary>
    public override void 攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "CanMove");
                break;
            case "PVZ":
                // A shot is only started when 敌方数组 is non-empty and the nearest same-row enemy
                // exists with health above zero. Otherwise this call does nothing more.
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
                    // Asks for up to 3 units within role_bullet_boom_dis[0] of 目标. The loop below
                    // fills any missing slot with 目标 itself.
                    var 附近所有坏的目标 = 找目标附近n个目标(目标, 敌方数组, role_bullet_boom_dis[0], 3);
                    for (var i = 0; i < 3; i++)
                    {
                        // Example with Count 1: shot 0 goes to 附近所有坏的目标[0], and shots 1 and 2 both
                        // go to 目标. Each pass through this branch fires three shots.
                        if (附近所有坏的目标.Count >= i + 1)
                        {
                            普通抛物线子弹攻击(子弹, 附近所有坏的目标[i], role_attack_current[0],
                                22, 0, 子弹生成点[i]);
                        }
                        else
                        {
                            普通抛物线子弹攻击(子弹, 目标, role_attack_current[0],
                                22, 0, 子弹生成点[i]);
                        }
                    }
                }
                break;
            case "PVZ":
                // Unlike "全战", "PVZ" only checks that 目标 exists, not that its health is above
                // zero.
                if (目标)
                {
                    var 附近所有坏的目标 = 找目标附近n个目标(目标, 敌方数组, role_bullet_boom_dis[0], 3);
                    for (var i = 0; i < 3; i++)
                    {
                        if (附近所有坏的目标.Count >= i + 1)
                        {
                            普通抛物线子弹攻击(子弹, 附近所有坏的目标[i], role_attack_current[0],
                                22, 0, 子弹生成点[i]);
                        }
                        else
                        {
                            普通抛物线子弹攻击(子弹, 目标, role_attack_current[0],
                                22, 0, 子弹生成点[i]);
                        }
                    }
                }
                break;
        }
    }
}

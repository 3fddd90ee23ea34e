/*
 * Runs a lobbing unit that fires one shot carrying role_buff_current[0]. 攻击 chooses 目标 per game
 * mode and calls 技能1, and 技能1攻击 fires from 子弹生成点. The per-mode health and death steps match the
 * other units in this document.
 */
using UnityEngine;

public class 火焰西瓜投手 : MainController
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
        // Clamping first means a negative health value reads as zero in the death checks below.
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
                    // Delays 死亡 by one second through Invoke, which looks the method up by its
                    // string name.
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
    public override void 攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "CanMove");
                break;
            case "PVZ":
                // No shot is started if 敌方数组 is empty or the nearest same-row enemy is missing or
                // at zero health.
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
                    // 全战 needs 目标 to have health above zero before the shot.
                    特殊抛物线子弹攻击(子弹, 目标, role_attack_current[0], 22, 0, 子弹生成点, role_buff_current[0]);
                }
                break;
            case "PVZ":
                // PVZ checks only that 目标 exists.
                if (目标)
                {
                    特殊抛物线子弹攻击(子弹, 目标, role_attack_current[0], 22, 0, 子弹生成点, role_buff_current[0]);
                }
                break;
        }
    }
}

/*
 * Runs a unit that swallows a single target and then plays an eating animation on its cooldown.
 * 技能1攻击 removes a living 目标 and sets eating. The next 攻击 calls Eat first, which plays "eat" once
 * the cooldown and round flag allow and then clears eating. Start calls 技能CD置0 after base setup.
 */
using UnityEngine;

public class 大嘴花 : MainController
{
    /// <summary>
    /// Set after a swallow in 技能1攻击 and cleared by Eat when the "eat" trigger fires.
    /// </summary>
    public bool eating;
    public GameObject 子弹;
    public GameObject 子弹生成点;
    protected override void Start()//不删
    {
        base.Start();
        // Runs after base.Start, so it works on the state that base setup leaves.
        技能CD置0();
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
        // Eat runs before the mode switch in every mode, so a pending eat can set 本轮是否执行了动作 before
        // any target is chosen.
        Eat();
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "Min");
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
    public override void 技能1攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // "全战" removes 目标 through 消灭角色 with role_skill_dis_current[0] and false.
                    消灭角色(目标, role_skill_dis_current[0], false);
                    eating = true;
                }
                break;
            case "PVZ":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Passes 0f where the other attack calls pass role_attack_current[0]. The next
                    // line calls the target's own 死亡 directly, with no delay.
                    单体剧毒攻击(目标, 0f, role_skill_dis_current[0], role_attack_back_current);
                    目标.GetComponent<MainController>().死亡();
                    eating = true;
                }
                break;
        }
    }
    public void Eat()
    {
        // All three conditions must hold. Example: after a swallow with cooldown still at 2, Eat
        // does nothing. Once the cooldown reaches 0, the trigger fires and eating goes false.
        if (role_skill_cd_current[0] <= 0
            && !本轮是否执行了动作
            && eating)
        {
            anim.SetTrigger("eat");
            eating = false;
            本轮是否执行了动作 = true;
        }
    }
}

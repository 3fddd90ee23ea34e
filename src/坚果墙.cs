/*
 * Runs a wall unit that deals no damage. 技能1攻击 is empty in both modes and "PVZ" 攻击 does nothing.
 * Its behavior comes from its health handling, which clamps health, sets two damage-stage triggers
 * as health falls, and starts death in the way the current mode uses.
 */
using UnityEngine;

public class 坚果墙 : MainController
{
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
        if (role_health_current <= 0
        )
        //循环中最先检查死亡
        {
            // The clamp runs before the stage checks, so a negative value reads as zero in them.
            role_health_current = 0;
        }
        // Each trigger is set again on every call while health stays below its threshold, not only
        // once. Example with role_health_init 100: at 50, 50 <= 60 sets hurt1 but 50 > 30 skips
        // hurt2. At 20, both are set.
        if (role_health_current <= 0.6 * role_health_init)
        {
            anim.SetTrigger("hurt1");
        }
        if (role_health_current <= 0.3 * role_health_init)
        {
            anim.SetTrigger("hurt2");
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // A skill count of 0 and "CanMove" are passed in 全战, unlike the 1 and "Min" used by the
                // attacking units.
                攻击流程("非飞行", 0, "CanMove");
                break;
            case "PVZ":
                break;
        }
    }
    /// <summary>
    /// Both branches are empty. It only replaces the base 技能1攻击.
    /// </summary>
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                break;
            case "PVZ":
                break;
        }
    }
}

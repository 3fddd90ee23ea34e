/*
 * Runs a support unit that heals allies in "全战" and spawns 阳光 at 衍生物生成点 in "PVZ". 攻击 starts the
 * skill through 攻击流程 in "全战" or directly through 技能1 in "PVZ", and 技能1攻击 produces the effect for
 * the current mode. Health and death follow the same per-mode steps as the other units here.
 */
using UnityEngine;

public class 向日葵 : MainController
{
    public GameObject 阳光;
    public GameObject 衍生物生成点;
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
                    // The one-second delayed 死亡 lets the die animation play first. "PVZ" skips the
                    // delay.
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
                // Passes "飞行" and "Min", where the attacking units here pass "非飞行".
                攻击流程("飞行", 1, "Min");
                break;
            case "PVZ":
                // No enemy search happens, so sun production does not depend on any enemy being
                // present.
                技能1();
                break;
        }
    }
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // Passes this object with 友方数组, role_skill_dis_current[0] and
                // role_treatment_current[0]. No 目标 is read.
                恢复周围所有队友血量(gameObject, 友方数组, role_skill_dis_current[0], role_treatment_current[0]);
                break;
            case "PVZ":
                产生阳光(阳光, 衍生物生成点);
                break;
        }
    }
}

/*
 * Defines a two-skill unit active only in "全战" mode. 攻击流程 runs with "飞行", 2 and "Min", and skill 1
 * is a single hit on 目标. Skill 2 calls 时间停止周围所有对手 with this unit's gameObject, the enemy array,
 * role_buff_current[0], the second range value and 特效预制体.
 */
using UnityEngine;

public class 迪奥 : MainController
{
    /// <summary>
    /// Prefab handed to 时间停止周围所有对手 by 技能2攻击; this class never instantiates it itself.
    /// </summary>
    public GameObject 特效预制体;
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    public override void 护甲与血量()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
                if (role_has_armor)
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
                    Invoke("死亡", 1f);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("飞行", 2, "Min");
                break;
            case "PVZ":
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
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 技能2攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // The call is built around gameObject rather than 目标, yet it still fires only
                // while 目标 exists and has health above zero.
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    时间停止周围所有对手(gameObject, 敌方数组, role_buff_current[0], role_skill_dis_current[1], 特效预制体);
                }
                break;
            case "PVZ":
                break;
        }
    }
}

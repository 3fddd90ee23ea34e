/*
 * Defines a unit whose three overrides act only when MenuController.Instance.GameMode is "全战" and
 * do nothing in "PVZ" or any other mode. Its health handling clamps health at zero and starts the
 * death animation. 攻击 hands control to 攻击流程, and 技能1攻击 calls 普通AOE攻击 on the current 目标.
 */
using UnityEngine;

public class 大猩猩骑士 : MainController
{
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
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
                // Once health is zero, the "die" animator flag is set and Invoke schedules 死亡 one
                // second later.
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
                攻击流程("非飞行", 1, "Min");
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
                // The hit happens only if 目标 still exists and has health above zero; Unity's
                // object-to-bool test is false for destroyed objects. Index 0 selects the first
                // skill's attack and range entries.
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    普通AOE攻击(目标, 敌方数组, role_attack_current[0], role_skill_dis_current[0], false, role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
        }
    }
}

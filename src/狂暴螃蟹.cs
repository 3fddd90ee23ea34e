/*
 * Defines a unit that attacks only in "全战" mode with one single-target skill. Its 受到伤害 override
 * grows role_health_init by the unit's level instead of reading the incoming hit.
 */
using UnityEngine;

public class 狂暴螃蟹 : MainController
{
    // Start is called before the first frame update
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
                // Death handling sets the "die" flag and schedules 死亡 one second later.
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
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
        }
    }

    /// <summary>
    /// Neither 攻击者 nor 伤害数值 is read, and base.受到伤害 is not called. For levels 1 to 3, each call adds
    /// role_level to role_health_init; a level 2 unit called five times gains 10. Other levels
    /// leave it unchanged, and role_health_current is never touched here.
    /// </summary>
    public override void 受到伤害(GameObject 攻击者, float 伤害数值)
    {
        switch (role_level)
        {
            case 1:
                role_health_init += 1;
                break;
            case 2:
                role_health_init += 2;
                break;
            case 3:
                role_health_init += 3;
                break;
        }
    }
}

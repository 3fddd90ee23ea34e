/*
 * Defines a four-skill unit active only in "全战" mode. 攻击流程 gets 4 as its middle argument, matching
 * the four skill overrides. Skills 1 and 2 are single hits using the first and second attack and
 * range entries, skill 3 is an area hit, and skill 4 heals this unit. Every skill first requires a
 * living 目标.
 */
using UnityEngine;

public class 牛头怪 : MainController
{
    public GameObject 衍生物, 衍生物生成点;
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
                攻击流程("非飞行", 4, "Min");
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
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Makes the same call as skill 1 but with index-1 values, so the two skills
                    // share role_attack_back_current for knock-back.
                    单体普通攻击(目标, role_attack_current[1], role_skill_dis_current[1], role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 技能3攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // This is the only shown area call that passes true where the others pass
                    // false. It reads index 2, so the attack and range arrays need three entries.
                    普通AOE攻击(目标, 敌方数组, role_attack_current[2], role_skill_dis_current[2], true, role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 技能4攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Heals this unit by role_treatment_current[0]. 目标 is not involved in the
                    // heal, except that a living 目标 is required before it runs.
                    恢复目标血量(gameObject, role_treatment_current[0]);
                }
                break;
            case "PVZ":
                break;
        }
    }
}

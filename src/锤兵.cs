/*
 * Defines a single-skill unit that attacks only in "全战" mode. At level 3 it restores its own armor
 * each time 确认命中 is invoked.
 */
using UnityEngine;

public class 锤兵 : MainController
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
                // Skipped when 目标 is missing or no longer has positive health.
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
    /// Does not call base.确认命中 and ignores GameMode. At levels 1 and 2 it does nothing. At level 3
    /// it restores armor on gameObject, not on 目标, by role_treatment_current[0].
    /// </summary>
    public override void 确认命中()
    {
        if (role_level == 3)
        {
            恢复目标护甲(gameObject, role_treatment_current[0]);
        }
    }
}

/*
 * Defines a single-skill unit that acts only in "全战" mode. Health reaching zero sets the "die"
 * flag and schedules a delayed 死亡 call. 攻击 hands control to 攻击流程, and 技能1攻击 calls 普通AOE攻击 on 目标.
 */
using UnityEngine;

public class 法国炮手 : MainController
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
                // Unlike the ground units, this passes "飞行" as the first argument and "CanMove" as
                // the last, instead of "非飞行" and "Min".
                攻击流程("飞行", 1, "CanMove");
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
                // If 目标 has been destroyed or its health is at or below zero, no area hit is made
                // at all, even if other enemies are nearby.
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

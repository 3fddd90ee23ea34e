/*
 * A MainController unit whose health step, normal attack and skill 1 run only when
 * MenuController.Instance.GameMode is "全战"; "PVZ" and any other mode leave all three as no-ops. In
 * 全战 mode, 攻击流程 receives "非飞行", 1 and "Min". Skill 1 deals one 单体普通攻击 to 目标 while it has health
 * above zero. Non-positive health is zeroed, the die flag is set and 死亡 is invoked after one
 * second.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 黑人抬馆_队员 : MainController
{
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();
    }
    // 被减益
    public override void 护甲与血量()
    {
        //护甲
        //生命值
        switch (MenuController.Instance.GameMode)
        {
            // Only this mode applies damage and armor, and handles reaching zero health.
            case "全战":
                {
                    生命值();  //被攻击
                    if (role_has_armor)
                    {
                        护甲();
                    }
                    if (role_health_current <= 0)
                    {
                        role_health_current = 0;
                    }
                    if (role_health_current <= 0f)
                    {
                        role_health_current = 0f;
                        anim.SetBool("die", true);
                        Invoke("死亡", 1f);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //正常的攻击
    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    
                        // The same arguments as a plain melee unit; nothing else happens in the
                        // attack step for this mode.
                        攻击流程("非飞行", 1, "Min");
                        
                        
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        // The first attack and skill-distance values feed this hit, and
                        // role_attack_back_current is passed through.
                        单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
}

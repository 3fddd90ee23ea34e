/*
 * Defines a two-skill unit that works in every game mode. Skill 1 is a single hit with knock-back
 * fixed at 0. Skill 2 is an area hit with fixed damage and range whose knock-back applies only
 * when a level-specific Random check returns true.
 */
using UnityEngine;

public class 重甲士兵 : MainController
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
    }

    public override void 攻击()
    {
        攻击流程("非飞行", 2, "Min");
    }

    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // Passes 0 for knock-back at every level, so only skill 2 ever passes
            // role_attack_back_current.
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], 0);
        }
    }

    public override void 技能2攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {   
            // Levels 1, 2 and 3 test Random(20), Random(40) and Random(80). A true result passes
            // role_attack_back_current and a false result passes 0. Any other level makes no area
            // hit at all, not even one without knock-back.
            switch (role_level)
            {
                case 1:
                    if (Random(20))
                    {
                        普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, role_attack_back_current);
                    }
                    else
                    {
                        普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, 0);
                    }
                    break;
                case 2:
                    if (Random(40))
                    {
                        普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, role_attack_back_current);
                    }
                    else
                    {
                        普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, 0);
                    }
                    break;
                case 3:
                    if (Random(80))
                    {
                        普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, role_attack_back_current);
                    }
                    else
                    {
                        普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, 0);
                    }
                    break;
            }
            
        }
    }
}

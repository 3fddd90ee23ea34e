/*
 * Two-skill controller with no GameMode check. Before each attack flow, it chooses a special
 * target in slot 1 of 特殊目标 for its second skill. At level 3, skill 1 uses the Random(20) check
 * against 人类 targets to remove the target and summon a copy of itself. Otherwise skill 1 does a
 * plain hit. Skill 2 applies 消灭植物 to the chosen special target.
 */
using UnityEngine;

//羊了个羊_Controller
public class 羊了个羊 : MainController {

    protected override void Start()
    {
        base.Start();
        //在这里覆盖这个单位的属性
    }

    protected override void Update()
    {
        base.Update();
        //在这里创造这个单位的独特效果
    }

    ///<summary>这个类用于管理护甲与血量</summary>
    public override void 护甲与血量()
    {
        生命值();
        // 护甲优先结算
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
            Invoke("死亡", 1);
        }
    }
    public override void 攻击()
    {
        // When not controlled, only the false-flag search is used. When controlled, the true-flag
        // result is preferred, and the false-flag result fills in only if the first found nothing.
        if (!isController)
        {
            特殊目标[1] = 找到最近植物的敌人(敌方数组, false); //特殊目标1来判断消灭目标
            特殊副目标[1] = null; // 重置副目标为null
        }
        else
        {
            特殊目标[1] = 找到最近植物的敌人(敌方数组, true); //特殊目标1来判断消灭目标
            特殊副目标[1] = 找到最近植物的敌人(敌方数组, false); //特殊副目标1
            if (!特殊目标[1] && 特殊副目标[1])
            {
                特殊目标[1] = 特殊副目标[1];  //判断特殊目标1也是特殊副目标1
            } 
        }
        is特殊目标[1] = true; //开启特殊目标1技能（必写）
        攻击流程("非飞行", 2, "Min");
    }
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // All three conditions must hold. Because && short-circuits, Random(20) is evaluated
            // only at level 3.
            if (role_level == 3 && Random(20) && 目标.GetComponent<MainController>().role_racial == "人类")
            {
                消灭角色(目标, role_skill_dis_current[0], false);
                召唤复制体(gameObject, role_level, transform.position, 99);
            }
            else
            {
                单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            }
        }
    }
    public override void 技能2攻击()
    {
        if (特殊目标[1] && 特殊目标[1].GetComponent<MainController>().role_health_current > 0)
        {
            消灭植物(特殊目标[1], role_skill_dis_current[1]);
        }
    }
}

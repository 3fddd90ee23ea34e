/*
 * Support unit controller with no GameMode check and no active skills. The attack flow targets
 * "有攻击的队友" with a count of 0. Its passive calls 增加周围所有队友伤害 with 友方数组, role_buff_current[0],
 * role_skill_dis_current[0] and 特效预制体.
 */
using UnityEngine;

//能量之标Control
public class 能量之标 : MainController {

    //被动技能的特效预制体
    public GameObject 特效预制体;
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
        攻击流程("有攻击的队友", 0, "Min");
    }
    public override void 被动()
    {
        // This checks that this GameObject has not been destroyed before the call.
        if(gameObject)
        {
            增加周围所有队友伤害(gameObject, 友方数组, role_buff_current[0], role_skill_dis_current[0], 特效预制体);
        }
        return;
    }
}

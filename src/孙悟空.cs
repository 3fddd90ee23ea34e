/*
 * A MainController unit whose skill 1 picks its damage type from the target's remaining health
 * fraction. Its skill 2 calls 召唤复制体 for this object at 衍生物生成点, passing role_level and 5.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 孙悟空 : MainController
{
    //变量添加
    public GameObject 衍生物生成点;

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
    }
    //正常的攻击
    public override void 攻击()
    {
        攻击流程("飞行", 2, "Min");
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        // Above 5% of the target's role_health_init, the hit is 单体普通攻击; at or below that but still
        // above zero, it becomes 单体剧毒攻击. For example, with 1000 initial health, 60 left gets the
        // normal hit and 40 left gets the 剧毒 one.
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 目标.GetComponent<MainController>().role_health_init * 0.05)
        {
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
        else if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体剧毒攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }
    //技能2的攻击判定
    public override void 技能2攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            召唤复制体(gameObject, role_level, 衍生物生成点.transform.position, 5);
        }
    }
}

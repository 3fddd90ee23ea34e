/*
 * A MainController unit whose normal attack passes 0 as the count to 攻击流程. Its skill 1 body is
 * empty even when 目标 is alive. Its 受到伤害 override may send the incoming damage straight back to the
 * attacker.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 可达鸭 : MainController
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
        攻击流程("非飞行", 0, "Min");
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
        }
    }
    // 可达鸭防反击 (重写受到伤害方法)
    public override void 受到伤害(GameObject 攻击者, float 伤害数值)
    {
        // The value passed to Random grows with role_level: 10, 30 and 50 for levels 1 to 3, and
        // any other level never reflects. A reflection reuses 伤害数值 unchanged against 攻击者, with
        // 9999 as the distance argument and 0 as the last one.
        switch (role_level)
        {
            case 1:
                if (Random(10)) // 10% 概率
                {
                    单体普通攻击(攻击者, 伤害数值, 9999, 0); // 反弹伤害
                }
                break;
            case 2:
                if (Random(30)) // 30% 概率
                {
                    单体普通攻击(攻击者, 伤害数值, 9999, 0); // 反弹伤害
                }
                break;
            case 3:
                if (Random(50)) // 50% 概率
                {
                    单体普通攻击(攻击者, 伤害数值, 9999, 0); // 反弹伤害
                }
                break;
        }
    }
}

/*
 * A MainController unit whose 攻击流程 call passes "飞行", 1 and "CanMove". Its skill 1 damage is rolled
 * fresh on each use rather than fixed. The health step floors health at zero and schedules 死亡 one
 * second after raising the die flag.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 法国炮兵 : MainController
{
    //变量添加
    public GameObject 子弹;    //关联
    public GameObject 子弹生成点;
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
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
        攻击流程("飞行", 1, "CanMove");
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // The float overload of UnityEngine.Random.Range returns a value between the first and
            // second attack values, both ends included. For example, with 10 and 20 each hit
            // passes some value from 10 to 20, around 目标, to 对空AOE攻击.
            对空AOE攻击(目标, 敌方数组, UnityEngine.Random.Range(role_attack_current[0], role_attack_current[1]), role_bullet_boom_dis[0], true, role_attack_back_current);
        }
    }
}

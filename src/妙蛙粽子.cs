/*
 * A ranged MainController unit that lobs the 子弹 prefab from 子弹生成点 and heals itself with skill 2.
 * Its 攻击流程 call passes "飞行", 2 and "Max". At role_level 3, a skill-1 shot can split into three
 * bullets aimed at targets found near 目标.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 妙蛙粽子 : MainController
{
    //变量添加
    public GameObject 子弹;    //关联
    public GameObject 子弹生成点;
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
        攻击流程("飞行", 2, "Max");
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            if (role_level == 3 && Random(20))//3级分裂出飞弹，会覆盖(场上人太少则全部无奈发射完)
            {
                List<GameObject> targets = 找目标附近n个目标(目标, 敌方数组, role_bullet_boom_dis[0], 3);//找到其附近3个targets
                // This loop always makes three bullet calls. Slot i uses targets[i] when the list
                // holds at least i+1 entries; otherwise the spare bullet goes to 目标. For example,
                // with two nearby targets found, the bullets go to targets[0], targets[1] and then
                // 目标.
                for (int i = 0; i < 3; i++)
                {
                    if (targets.Count >= i + 1)
                    {
                        普通抛物线子弹攻击(子弹, targets[i], role_attack_current[0], 20, 0, 子弹生成点);
                    }
                    else
                    {
                        普通抛物线子弹攻击(子弹, 目标, role_attack_current[0], 20, 0, 子弹生成点);
                    }
                }
            }
            else
            {
                普通抛物线子弹攻击(子弹, 目标, role_attack_current[0], 20, 0, 子弹生成点);
            }
        }
    }
    //技能2的攻击判定
    public override void 技能2攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // The heal lands on this unit itself, not on 目标, though the guard still requires a
            // living 目标.
            恢复目标血量(gameObject, role_treatment_current[0]);
        }
    }
}

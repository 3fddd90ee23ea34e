/*
 * A ranged MainController unit: 攻击流程 gets "飞行", 1 and "Max". Skill 1 calls 普通子弹攻击 with the 子弹
 * prefab from 子弹生成点 toward 目标, passing the first attack value, 15 and 0, only while 目标 has health
 * above zero. The health step floors health at zero, then sets the die flag and invokes 死亡 one
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 松鼠射手 : MainController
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
        攻击流程("飞行", 1, "Max");
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0f)
        {
            普通子弹攻击(子弹, 目标, role_attack_current[0], 15f, 0f, 子弹生成点);
        }
    }
}

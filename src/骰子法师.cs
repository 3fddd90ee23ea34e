/*
 * Single-skill ranged controller active only in "全战" mode. Unlike the other units, it starts the
 * attack flow with "Max" instead of "Min". Skill 1 fires 子弹 from 子弹生成点 with a random damage value
 * in place of role_attack_current.
 */
using UnityEngine;

//骰子法师_Control
public class 骰子法师 : MainController {

    public GameObject 子弹;
    //设置子弹生成地点
    public GameObject 子弹生成点;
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
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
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
            break;
        case "PVZ" :
            break;

    }}
    public override void 攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            攻击流程("飞行", 1, "Max");
            break;
        case "PVZ" :
            break;

    }}
    public override void 技能1攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                // UnityEngine.Random.Range with int arguments excludes the upper bound. So
                // Range(1, 7) yields a whole number from 1 to 6: it can return 6 but never 7.
                普通子弹攻击(子弹, 目标, UnityEngine.Random.Range(1, 7), 8, 0, 子弹生成点);
            }
            break;
        case "PVZ" :
            break;

    }}
}

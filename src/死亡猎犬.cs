/*
 * Single-skill melee controller whose logic runs only when MenuController.Instance.GameMode is
 * "全战". In "PVZ", or with any other mode string, each override leaves the unit untouched. Damage
 * resolution calls 生命值 and then 护甲 if the unit has armor. It then clamps health at 0 and starts
 * the die animation, with 死亡 queued one second later.
 */
using UnityEngine;

//死亡猎犬control
public class 死亡猎犬 : MainController {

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
            攻击流程("非飞行", 1, "Min");
            break;
        case "PVZ" :
            break;

    }}
    public override void 技能1攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            // A null or destroyed 目标 short-circuits the && before GetComponent is called, so no
            // component lookup happens on a missing target.
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            }
            break;
        case "PVZ" :
            break;

    }}
}

/*
 * Two-skill melee controller active only in "全战" mode. Skill 1 hits 目标 alone. Skill 2 calls
 * 普通AOE攻击 with 目标 and 敌方数组. Both skills read role_attack_current[0] and role_skill_dis_current[0],
 * so they share damage and range values.
 */
using UnityEngine;

//蜥蜴残暴者control
public class 蜥蜴残暴者 : MainController {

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
            // The count 2 matches the two skill overrides below.
            攻击流程("非飞行", 2, "Min");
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
                单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            }
            break;
        case "PVZ" :
            break;

    }}
    public override void 技能2攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                // This uses index 0 of the attack and range arrays, not index 1 as skill 2 of
                // 吸血鬼夫人 does. The false flag is passed through unchanged.
                普通AOE攻击(目标, 敌方数组, role_attack_current[0], role_skill_dis_current[0], false, role_attack_back_current); 
            }
            break;
        case "PVZ" :
            break;

    }}
}

/*
 * Controller for a two-skill melee unit that is active only in "全战" mode. Health is settled before
 * armor. A value at or below 0 is clamped to 0, triggers the die animation and has 死亡 invoked a
 * second later. The attack flow starts with a count of 2. Skill 1 is a plain single-target hit
 * using index 0 of the attack and range arrays. Skill 2 uses index 1 with 单体破甲吸血攻击 instead.
 */
using UnityEngine;

//吸血鬼夫人
public class 吸血鬼夫人 : MainController {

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
            // This is skipped when 目标 is null or destroyed, or already at 0 health, so no damage
            // call lands on a dead target.
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                单体破甲吸血攻击(目标, role_attack_current[1], role_skill_dis_current[1], role_attack_back_current); 
            }
            break;
        case "PVZ" :
            break;

    }}
}

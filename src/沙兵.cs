/*
 * Single-skill melee controller whose health, attack and skill logic only run in "全战" mode. At 0
 * health it clamps the value, raises the die flag and invokes 死亡 a second later. Skill 1 hits a
 * living 目标 with index 0 of the attack and range arrays, passing role_attack_back_current.
 */
using UnityEngine;

//沙兵Control
public class 沙兵 : MainController {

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
            // The count 1 matches the single 技能1攻击 override in this class.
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
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            }
            break;
        case "PVZ" :
            break;

    }}
}

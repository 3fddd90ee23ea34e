/*
 * Single-skill melee controller active in "全战" mode that summons a derivative unit from 确认击杀.
 * Health, attack and skill 1 follow the shared pattern: health then armor, a clamp at 0 with a
 * delayed 死亡, a count-1 attack flow, and a single-target hit using index 0 stats.
 */
using UnityEngine;

//死亡骑士control
public class 死亡骑士 : MainController {

    /// <summary>
    /// Prefab passed to 召唤衍生物 from 确认击杀.
    /// </summary>
    public GameObject 当前衍生物;

    public GameObject 衍生物生成点;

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
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            }
            break;
        case "PVZ" :
            break;

    }}
    public override void 确认击杀()
    {
        // Unlike the other overrides, this is not gated by GameMode. It passes this unit's
        // role_level, the spawn point's position and the literal 99. 衍生物生成点 must be assigned, or
        // the transform access throws.
        召唤衍生物(当前衍生物, role_level, 衍生物生成点.transform.position, 99);
    }
}

/*
 * 光头强 acts only in "全战" mode. 攻击 fills 特殊目标[1] and 特殊副目标[1] before it hands off to 攻击流程, so 技能2攻击
 * hits that special target while 技能1攻击 and 技能4攻击 hit 目标. 攻击 also enables or disables slot 3 of
 * cant技能, depending on whether 造成总伤害 has reached 30. 技能3攻击 scans 当前衍生物列表 by object name and calls
 * 召唤衍生物 only for the derived units it does not find. In "PVZ" mode, every override does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 光头强 : MainController
{
    /// <summary>
    /// Recomputed on every 技能3攻击 call. It is true when an object named "熊大" is in 当前衍生物列表.
    /// </summary>
    public bool has衍生物1;
    public bool has衍生物2;
    public GameObject 衍生物1;            // 熊大
    public GameObject 衍生物2;            // 熊二
    public GameObject 衍生物生成点;
    protected override void Start()
    {
        base.Start();
        
    }
    protected override void Update()
    {
        base.Update();
    }
    //护甲和血量
    public override void 护甲与血量()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
                if (role_has_armor == true)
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
                    // Invoke calls 死亡 by name after one second, so renaming 死亡 breaks the call
                    // without any compile error.
                    anim.SetBool("die", true);
                    Invoke("死亡", 1.0f);
                }
                break;
            case "PVZ":
                
                break;
            default:
                break;
        }
    }
    //攻击
    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // With isController set, the nearest-non-flying search runs with true first, and
                // the false search is kept as a fallback. Otherwise only the false search runs,
                // and the fallback slot is cleared.
                if (isController)
                {
                    特殊目标[1] = 找到最近非飞行的敌人(敌方数组, true);
                    特殊副目标[1] = 找到最近非飞行的敌人(敌方数组, false);
                    // If the true search finds nothing but the false search finds an enemy, that
                    // enemy becomes 特殊目标[1]. If both are null, 特殊目标[1] stays null and 技能2攻击 skips.
                    if (特殊目标[1] == null && 特殊副目标[1] != null)
                    {
                        特殊目标[1] = 特殊副目标[1];
                    }
                }
                else
                {
                    特殊目标[1] = 找到最近非飞行的敌人(敌方数组, false);
                    特殊副目标[1] = null;
                }
                // This is set on every "全战" call, even when 特殊目标[1] ended up null.
                is特殊目标[1] = true;
                // The threshold is inclusive. A 造成总伤害 of 29 leaves cant技能[3] true, and 30 sets it
                // false. The value is recomputed on each call rather than latched.
                if (造成总伤害 >= 30)
                {
                    cant技能[3] = false;
                }
                else
                {
                    cant技能[3] = true;
                }
                // The count 4 equals the number of skill overrides in this class. This class
                // passes "Min" where Kid passes "Max".
                攻击流程("飞行", 4, "Min");
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
    //技能1
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
    //技能2
    public override void 技能2攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (特殊目标[1] && 特殊目标[1].GetComponent<MainController>().role_health_current > 0)
                {
                    // Hits the special target chosen in 攻击, not 目标. It passes 0 as the last
                    // argument, where 技能1攻击 passes role_attack_back_current.
                    单体普通攻击(特殊目标[1], role_attack_current[1], role_skill_dis_current[1], 0);
                }
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
    //技能3
    public override void 技能3攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Both flags are reset before the scan, so a derived unit that is no longer in
                    // the list gets summoned again.
                    has衍生物1 = false;
                    has衍生物2 = false;
                    for (int i = 0; i < 当前衍生物列表.Count; i++)
                    {
                        // The match is on the exact GameObject name, so a summoned object is seen
                        // only if it is named exactly "熊大" or "熊二". For example, if the list holds
                        // only "熊大", only 衍生物2 is summoned.
                        if (当前衍生物列表[i].name == "熊大")
                        {
                            has衍生物1 = true;
                        }
                        if (当前衍生物列表[i].name == "熊二")
                        {
                            has衍生物2 = true;
                        }
                    }
                    if (has衍生物1 == false)
                    {
                        // Both derived units spawn at the same 衍生物生成点 position and use the
                        // caster's role_level.
                        召唤衍生物(衍生物1, role_level, 衍生物生成点.transform.position, 2);
                    }
                    if (has衍生物2 == false)
                    {
                        召唤衍生物(衍生物2, role_level, 衍生物生成点.transform.position, 2);
                    }
                }
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
    //技能4
    public override void 技能4攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Uses index 3 of the attack and range lists and passes 0 as the last
                    // argument.
                    单体普通攻击(目标, role_attack_current[3], role_skill_dis_current[3], 0);
                }
                break;
            case "PVZ":
                break;
            default:
                break;
        }
    }
}

/*
 * Melee controller active only in "全战" mode that gets one revive. Start sets life to 1, and each
 * fresh drop to 0 health spends one life. While life stays at 0 or above, 复活 is scheduled a second
 * later to refill health and armor from their init values. Once life goes negative, 死亡 is
 * scheduled instead.
 */
using UnityEngine;

//骷髅勇士Control
public class 骷髅勇士 : MainController {
    public int life;
    /// <summary>
    /// Keeps life from being decremented again while the unit sits at 0 health. ResetDying clears
    /// it one second after 复活, not inside 复活 itself.
    /// </summary>
    private bool dying = false;

    protected override void Start()
    {
        base.Start();
        life = 1;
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
                if (!dying)
                {
                    dying = true;
                    life--;
                }
                // Worked case: the first death takes life from 1 to 0, and since 0 >= 0, 复活 is
                // queued. A later death, after dying was reset, takes life to -1, so 死亡 is queued.
                if (life >= 0)
                {
                    Invoke("复活", 1);
                }
                else
                {
                    Invoke("死亡", 1);
                }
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
    void 复活()
    {
        role_health_current = role_health_init;
        // Armor is reset alongside health, so a revived unit returns with both at their starting
        // values.
        role_armor_current = role_armor_init;
        anim.SetTrigger("复活");
        anim.SetBool("die", false);
        Invoke("ResetDying", 1); // 延迟1秒重置dying，确保复活动画完整播放
    }

    void ResetDying()
    {
        dying = false; // 复活后重置dying
    }
}

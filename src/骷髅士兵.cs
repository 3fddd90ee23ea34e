/*
 * Melee controller active only in "全战" mode with one revive. Start sets life to 1, and the first
 * drop to 0 health decrements it once, guarded by dying. With life at 0 or above, 复活 is scheduled
 * to restore health to role_health_init and play the revive animation. Below 0, 死亡 is scheduled.
 */
using UnityEngine;

//骷髅士兵Control
public class 骷髅士兵 : MainController {
    public int life;
    /// <summary>
    /// Set on the first zero-health frame and cleared by ResetDying one second after 复活, so
    /// repeated calls at 0 health spend only one life.
    /// </summary>
    private bool dying = false;

    protected override void Start()
    {
        base.Start();
        life = 1;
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
                // Example: life 1 becomes 0 on the first death, so 复活 runs. The next death makes
                // it -1, so 死亡 runs.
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
        // Only health is restored, so role_armor_current keeps whatever value it had at death.
        role_health_current = role_health_init;
        anim.SetTrigger("复活");
        anim.SetBool("die", false);
        Invoke("ResetDying", 1); // 延迟1秒重置dying，确保复活动画完整播放
    }

    void ResetDying()
    {
        dying = false; // 复活后重置dying
    }
}

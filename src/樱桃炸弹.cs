/*
 * Runs a one-use bomb. 攻击 calls 技能1 in both modes without any target search. 技能1 starts the "技能1"
 * animation when the cooldown and round flag allow. 技能1攻击 does the area blast, plays an explosion
 * sound and removes the bomb after one second. 技能1 replaces the base version and writes the same
 * role_skill_cd_current[0] and 本轮是否执行了动作 that gate it.
 */
using UnityEngine;

public class 樱桃炸弹 : MainController
{
    public GameObject 子弹;
    public GameObject 子弹生成点;
    protected override void Start()//不删
    {
        base.Start();
        // 向左 stays false and is passed to both PVZ面向目标 and PVZ对空AOE攻击.
        向左 = false;
    }
    protected override void Update()//不删
    {
        base.Update();
    }
    public override void 护甲与血量()//安排"一阶段二段受击效果","角色死亡"的时间逻辑
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
                if (role_has_armor)
                {
                    护甲();
                }
                break;
            case "PVZ":
                break;
        }
        if (role_health_current <= 0
        )
        //循环中最先检查死亡
        {
            role_health_current = 0;
        }
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (role_health_current <= 0
                )
                //循环中最先检查死亡
                {
                    role_health_current = 0;
                    anim.SetBool("die", true);
                    Invoke("死亡", 1);
                }
                break;
            case "PVZ":
                if (role_health_current <= 0
                )
                //循环中最先检查死亡
                {
                    role_health_current = 0;
                    anim.SetBool("die", true);
                    死亡();
                }
                break;
        }
    }
    public override void 攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // No 攻击流程 runs here, so the bomb goes off once its cooldown allows, whether or not
                // an enemy is near.
                技能1();
                break;
            case "PVZ":
                PVZ面向目标(向左);
                技能1();
                break;
        }
    }
    /// <summary>
    /// Only starts the animation. The damage itself is done in 技能1攻击.
    /// </summary>
    public override void 技能1()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // Both modes use the same gate. Example: with cooldown 0 and no action yet, the
                // trigger fires, the cooldown becomes role_skill_cd_init_max[0] and the round flag
                // is set, so a repeat call in that round does nothing.
                if (role_skill_cd_current[0] <= 0
                    && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    role_skill_cd_current[0] = role_skill_cd_init_max[0];
                    本轮是否执行了动作 = true;
                }
                break;
            case "PVZ":
                if (role_skill_cd_current[0] <= 0
                    && !本轮是否执行了动作)
                {
                    anim.SetTrigger("技能1");
                    role_skill_cd_current[0] = role_skill_cd_init_max[0];
                    本轮是否执行了动作 = true;
                }
                break;
        }
    }
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // Hits 敌方数组 around this object within role_skill_dis_current[0], not a single
                // target.
                对空AOE攻击(gameObject, 敌方数组, role_attack_current[0],
                    role_skill_dis_current[0], true, role_attack_back_current);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[0]);
                // The bomb dies after exploding: the die flag is set now, and 死亡 runs one second
                // later through Invoke by name.
                anim.SetBool("die", true);
                Invoke("死亡", 1f);
                break;
            case "PVZ":
                PVZ对空AOE攻击(gameObject, 敌方数组, role_attack_current[0],
                    role_skill_dis_current[0], true, role_attack_back_current, true, 向左);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[0]);
                anim.SetBool("die", true);
                Invoke("死亡", 1f);
                break;
        }
    }
}

/*
 * Runs a one-shot buried mine. On each 攻击, Up may first raise it on its cooldown, then a target is
 * chosen and 技能1 is called. 技能1攻击 deals area damage, plays an explosion sound and removes the mine
 * after half a second. Up writes role_skill_cd_current[0] and 本轮是否执行了动作, the same cooldown slot
 * and round flag that gate 樱桃炸弹's 技能1.
 */
using UnityEngine;

public class 土豆雷 : MainController
{
    /// <summary>
    /// Set true by Up when the rise starts. Nothing in this class clears it.
    /// </summary>
    public bool uping;
    public GameObject 子弹;
    public GameObject 子弹生成点;
    protected override void Start()//不删
    {
        base.Start();
        // 向左 stays false here and is passed as the last argument of PVZ普通AOE攻击.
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
        // ignoreCD[0] is set on every call, before Up and before the mode switch.
        ignoreCD[0] = true;
        // Up runs in every mode, ahead of any target search.
        Up();
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1, "Min");
                break;
            case "PVZ":
                PVZ面向目标(false);
                if (敌方数组.Length > 0)
                {
                    目标 = PVZ同行找到最近的敌人(敌方数组, false);
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
                break;
        }
    }
    public override void 技能1攻击()//不删
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // The blast covers 敌方数组 around this object using role_skill_dis_current[0], not
                // only 目标.
                普通AOE攻击(gameObject, 敌方数组, role_attack_current[0],
                    role_skill_dis_current[0], true, role_attack_back_current);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[1]);
                // The mine removes itself after exploding: the die flag is set now, and 死亡 runs
                // half a second later, sooner than the one-second delay of ordinary death.
                anim.SetBool("die", true);
                Invoke("死亡", 0.5f);
                break;
            case "PVZ":
                PVZ普通AOE攻击(gameObject, 敌方数组, role_attack_current[0],
                    role_skill_dis_current[0], true, role_attack_back_current, false, 向左);
                PlayAudio(GameManager.Instance.AudioConf.爆炸[1]);
                anim.SetBool("die", true);
                Invoke("死亡", 0.5f);
                break;
        }
    }
    private void Up()
    {
        // Up fires only when the cooldown has run out and no action was taken this round. Example:
        // with role_skill_cd_init_max[0] = 5, the cooldown goes back to 5 and the round flag is
        // set, so a second call in the same round does nothing.
        if (role_skill_cd_current[0] <= 0
            && !本轮是否执行了动作)
        {
            PlayAudio(GameManager.Instance.AudioConf.从土地里升起);
            anim.SetTrigger("up");
            role_skill_cd_current[0] = role_skill_cd_init_max[0];
            uping = true;
            本轮是否执行了动作 = true;
        }
    }
}

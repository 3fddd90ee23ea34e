/*
 * 善逸 charges its target. 技能1 only starts a run; 攻击 then moves toward the target on each call until
 * it is within role_skill_dis_current[0], where 技能1攻击 lands a 单体剧毒攻击 and ends the run. While not
 * running, 攻击 re-picks the farthest non-flying enemy and heals itself after every 3 seconds of
 * accumulated time. While running, 目标 stays fixed and no healing accrues. Unlike most units here,
 * it ignores MenuController.Instance.GameMode.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class 善逸 : MainController
{
    /// <summary>
    /// Set true by 技能1. It is cleared when the hit lands or when the target is lost.
    /// </summary>
    public bool running;
    /// <summary>
    /// Seconds accumulated toward the next self-heal. It grows only while running is false.
    /// </summary>
    public float healthTime;
    protected override void Start()
    {
        base.Start();
        running=false;
    }

    protected override void Update()
    {
        base.Update();
    }
    //护甲和血量
    public override void 护甲与血量()
    {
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
            anim.SetBool("die", true);
            Invoke("死亡", 1.0f);
        }
    }
    //攻击
    public override void 攻击()
    {
        if (敌方数组.Length != 0)// 如果游戏中出现敌人，就对敌人进行自动攻击
        {
            // For example, healthTime at 2.99 plus a 0.02 step reaches 3.01. That heals once and
            // resets the timer to 0, discarding the 0.01 excess.
            if (!running) 
            {
                目标 = 找到最远非飞行的敌人(敌方数组, false);
                healthTime += Time.deltaTime;
                if (healthTime >= 3f)
                {
                    healthTime = 0;
                    // Levels 1, 2 and 3 all heal by role_treatment_current[0]. Any other level
                    // resets the timer without healing.
                    switch (role_level)
                    {
                        case 1:
                            恢复目标血量(this.gameObject, role_treatment_current[0]);
                            break;
                        case 2:
                            恢复目标血量(this.gameObject, role_treatment_current[0]);
                            break;
                        case 3:
                            恢复目标血量(this.gameObject, role_treatment_current[0]);
                            break;
                    }
                }
            }
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                面向目标(目标);
                技能1();        // 查找目标直到目标在技能范围内执行技能
            }
            else
            {
                // A dead or missing target cancels the run, so the next call can pick a new
                // target.
                running = false;
            }
            if (目标&&running)
            {
                // Movement stops short at the smallest skill range from FindListMin, while the hit
                // itself requires being closer than role_skill_dis_current[0].
                移动至角色(本轮是否执行了动作, 目标.transform.position, FindListMin(role_skill_dis_current), role_speed_current);    // 查找目标直到目标在技能范围内
            }
            // With no target, dis stays at 9999, which keeps the range check below false for any
            // ordinary skill range.
            float dis = 9999f;
            if (目标)
            {
                dis = Vector3.Distance(transform.position, 目标.transform.position);
            }
            if (running && dis < role_skill_dis_current[0])
            {
                技能1攻击();
            }
        }
    }

    //技能1
    public override void 技能1()
    {
        // Instead of attacking, this spends the cooldown and sets the per-round action flag, then
        // only starts the run. The damage comes later from 攻击.
        if (role_skill_cd_current[0] <= 0 && !本轮是否执行了动作)
        {
            role_skill_cd_current[0] = role_skill_cd_init_max[0];
            本轮是否执行了动作 = true;
            running = true;
        }
    }
    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            // "run" is cleared before the "技能1" trigger fires, and running is reset after the hit,
            // so the next 技能1 can start a fresh charge.
            anim.SetBool("run", false);
            anim.SetTrigger("技能1");
            单体剧毒攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            running = false;
        }
    }
}

/*
 * A MainController unit with voice lines: 出场语音 plays on Start, 喝汤语音 when skill 2 begins and 亡语语音
 * on 亡语. Health, the normal attack and skills 1 to 3 act only in "全战" mode. 技能2命中 starts skill 2
 * by storing the given target, picking one of two animation variants, firing the 技能2 trigger and
 * resetting that skill's cooldown. The 技能2攻击 and 技能3攻击 bodies then act on this unit itself,
 * healing it and dealing it damage. 亡语 is not gated by mode.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 鸡汤来了 : MainController
{
    //语音
    public AudioClip 出场语音;
    /// <summary>
    /// Played in 技能2命中 when the cooldown check passes.
    /// </summary>
    public AudioClip 喝汤语音;
    /// <summary>
    /// Played in 亡语 right after the area attack.
    /// </summary>
    public AudioClip 亡语语音;

    protected override void Start()
    {
        base.Start();
        //音乐
        PlayAudio(出场语音);
    }
    protected override void Update()
    {
        base.Update();
    }
    // 被减益
    public override void 护甲与血量()
    {
        //护甲
        //生命值
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    生命值();  //被攻击
                    if (role_has_armor)
                    {
                        护甲();
                    }
                    if (role_health_current <= 0)
                    {
                        role_health_current = 0;
                    }
                    if (role_health_current <= 0f)
                    {
                        role_health_current = 0f;
                        anim.SetBool("die", true);
                        Invoke("死亡", 1f);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //正常的攻击
    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    攻击流程("非飞行", 2, "Min");
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    public override void 技能2命中(GameObject 技能临时目标)
    {
        // The branch runs when slot 1's cooldown is at or below zero and no action has been taken
        // this round; ignoreCD[1] being true bypasses both checks.
        if ((role_skill_cd_current[1] <= 0 && !本轮是否执行了动作) || ignoreCD[1])  //技能CD完成, 本轮动作尚未执行
        {
            //播放语音
            PlayAudio(喝汤语音);
            目标 = 技能临时目标;
            //这个动作方式被设计成直接找到技能2的目标，等待后续复制专用，别人直接设置临时目标为本体才行
            anim.SetInteger("鸡汤", UnityEngine.Random.Range(0, 2));  //随机切换动作
            // The 鸡汤 integer was set just above to 0 or 1, since the int overload of Random.Range
            // excludes its upper bound.
            anim.SetTrigger("技能2");

            //技能冷却机制
            role_skill_cd_current[1] = role_skill_cd_init_max[1];
            // After role_skill_cd_current[1] is reset to its max and this flag is set, the
            // non-ignoreCD path stays closed until the cooldown is back at or below zero and the
            // flag is false again.
            本轮是否执行了动作 = true;
        }
    }
    //技能1的攻击判定
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //技能2的攻击判定
    public override void 技能2攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    // This checks this unit's own health, not 目标's, and heals itself with the
                    // first treatment value.
                    if (gameObject && gameObject.GetComponent<MainController>().role_health_current > 0)
                    {
                        恢复目标血量(gameObject, role_treatment_current[0]);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //技能3的攻击判定
    public override void 技能3攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    if (gameObject && gameObject.GetComponent<MainController>().role_health_current > 0)
                    {
                        // Skill 3 passes role_attack_current[1] against this unit itself, with the
                        // second skill distance and 0 as the last argument.
                        单体普通攻击(gameObject, role_attack_current[1], role_skill_dis_current[1], 0);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //亡语
    public override void 亡语()
    {
        // The call is centred on this object over 敌方数组, using the third attack value and the first
        // boom distance; no GameMode switch guards it.
        对空AOE攻击(gameObject, 敌方数组, role_attack_current[2], role_bullet_boom_dis[0], true, role_attack_back_current);
        PlayAudio(亡语语音);
    }
}

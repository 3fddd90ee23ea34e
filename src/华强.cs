/*
 * Controller for a three-skill unit that also plays voice clips: one on Start, one with the melee
 * hit of skill 1, and one when skill 3 throws a parabolic projectile. Damage, attack and skill
 * logic run only when GameMode is "全战"; under "PVZ" or an unmatched mode those overrides are
 * empty. Skills 1 and 2 make the same single-target call, using index 0 and index 1 of the attack
 * and range arrays. Skill 3 spawns 子弹 at 子弹生成点.
 */
using UnityEngine;

//华强_Control
public class 华强 : MainController {

    //出场语音
    public AudioClip 出场语音;
    //劈人语音
    public AudioClip 劈人语音;
    //扔西瓜语音
    public AudioClip 扔西瓜语音;
    //抛物线子弹
    public GameObject 子弹;
    //设置子弹生成地点
    public GameObject 子弹生成点;
    protected override void Start()
    {
        base.Start();
        // This has no GameMode check, so the entry clip plays in any mode, after base.Start() has
        // run.
        PlayAudio(出场语音);//播放出场语音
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
            // The count 3 matches the three 技能N攻击 overrides below.
            攻击流程("飞行", 3, "Min");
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
                单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);//造成伤害
                PlayAudio(劈人语音); //劈人！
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
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                单体普通攻击(目标,role_attack_current[1], role_skill_dis_current[1], role_attack_back_current);//造成伤害
            }
            break;
        case "PVZ" :
            break;

    }}
    public override void 技能3攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                // The literals 22 and 0 follow the damage value role_attack_current[2]
                // positionally.
                普通抛物线子弹攻击(子弹, 目标, role_attack_current[2], 22, 0, 子弹生成点);//扔西瓜
                PlayAudio(扔西瓜语音); //西瓜法师_扔！
            }
            break;
        case "PVZ" :
            break;

    }}
}

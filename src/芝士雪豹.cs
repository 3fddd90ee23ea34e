/*
 * Single-skill flying-attack controller that plays an entry clip on Start in any mode. Its health,
 * attack and skill logic run only in "全战". Skill 1 deals no damage. Instead it calls 沉默周围所有角色 on
 * 敌方数组 with role_buff_current[0], role_skill_dis_current[0] and 特效预制体, then plays 闭嘴语音.
 */
using UnityEngine;

//芝士雪豹Control
public class 芝士雪豹 : MainController {

    //出场语音
    public AudioClip 出场语音;
    //设置特效预制体
    public GameObject 特效预制体;
    //闭嘴语音
    public AudioClip 闭嘴语音;
    protected override void Start()
    {
        base.Start();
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
            攻击流程("飞行", 1, "Min");
            break;
        case "PVZ" :
            break;

    }}
    public override void 技能1攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            // The call fires only while the current 目标 is alive, even though 目标 itself is not
            // passed to it.
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                沉默周围所有角色(gameObject, 敌方数组, role_buff_current[0], role_skill_dis_current[0], 特效预制体);
                PlayAudio(闭嘴语音);//播放闭嘴语音
            }
            break;
        case "PVZ" :
            break;

    }}
}

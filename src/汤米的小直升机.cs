/*
 * Ground-targeting ("非飞行") unit controller with one ranged skill, active only in "全战" mode; "PVZ"
 * and unmatched modes make every override a no-op. Skill 1 fires an exploding 子弹 from 子弹生成点. Along
 * with the damage it passes role_bullet_boom_dis[0] and the enemy array. The health override
 * settles health, then armor, and at 0 clamps health and schedules 死亡 after one second.
 */
using UnityEngine;

//汤米的小直升机
public class 汤米的小直升机 : MainController {

    //设置小汤的子弹
    public GameObject 子弹;
    //设置子弹生成地点
    public GameObject 子弹生成点;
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
                // 子弹 and 子弹生成点 must be assigned in the Inspector. The literal 8 occupies the
                // position where 奇美拉 passes 5.
                爆炸子弹攻击(子弹, 目标, role_attack_current[0], 8, role_attack_back_current, 子弹生成点, role_bullet_boom_dis[0], 敌方数组);
            }
            break;
        case "PVZ" :
            break;

    }}
}

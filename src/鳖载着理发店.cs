/*
 * A MainController unit whose health step, normal attack and skill 1 act only when
 * MenuController.Instance.GameMode is "全战". Under "PVZ", or any other mode string, each of them
 * returns without effect. In 全战 mode, skill 1 applies a weak area effect around 目标 to both the
 * enemy list and the friendly list.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 鳖载着理发店 : MainController
{
    protected override void Start()
    {
        base.Start();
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
            // In this mode no health, armor or death handling happens, so the unit never gets the
            // die flag or a 死亡 call from here.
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
                    攻击流程("非飞行", 1, "Min");
                    break;
                }
            case "PVZ":
                {
                    break;
                }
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
                        // Both calls pass a fixed 0.1 instead of an attack stat, with the same
                        // range, flag and role_attack_back_current. The first covers 敌方数组 around
                        // 目标, and the second 友方数组, so allies near the target are affected too.
                        普通AOE攻击(目标, 敌方数组, 0.1f, role_skill_dis_current[0], true, role_attack_back_current);
                        普通AOE攻击(目标, 友方数组, 0.1f, role_skill_dis_current[0], true, role_attack_back_current);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
}

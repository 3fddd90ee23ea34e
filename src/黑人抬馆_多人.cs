/*
 * A MainController unit whose health step, normal attack and skill 1 act only when
 * MenuController.Instance.GameMode is "全战", and do nothing under "PVZ" or any unmatched mode. In
 * 全战 mode, 攻击流程 gets "飞行", 1 and "Min". The health step floors health at zero, raises the die flag
 * and invokes 死亡 one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 黑人抬馆_多人 : MainController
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
            // No damage or death handling happens here, so health is neither zeroed nor checked in
            // this mode.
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
                    攻击流程("飞行", 1, "Min");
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
                        // The damage argument is 0 rather than an attack value, so this call
                        // passes only the 剧毒 effect, true and role_attack_back_current over 敌方数组
                        // within the first skill distance around 目标.
                        AOE剧毒攻击(目标, 敌方数组, 0, role_skill_dis_current[0], true, role_attack_back_current);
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

/*
 * Unit whose behavior runs only in 全战 mode; in PVZ every override does nothing. 攻击 hands target
 * and skill choice to 攻击流程. Skills 1 to 5 call 単体普通攻击, 普通子弹攻击, 恢复目标护甲 on itself, and 普通AOE攻击
 * twice. Skill 4 also shows 盾 for three seconds. Skill 5 stays locked until killDic has grown by 8
 * since its last cast, which is tracked through killnum.
 */
using UnityEngine;
using Random = System.Random;
public class 奥丽莎 : MainController
{
    /// <summary>
    /// Holds killDic.Count as of the last 技能5攻击. It starts at 0, so the first cast needs 8 entries.
    /// </summary>
    int killnum;
    public GameObject 子弹;
    public GameObject 子弹生成点;
    public GameObject 盾;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    public override void 护甲与血量()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
                if (role_has_armor)
                {
                    护甲();
                }
                // Health is clamped at zero before the death check.
                if (role_health_current <= 0)
                {
                    role_health_current = 0.0f;
                }
                //真人死亡
                if (role_health_current <= 0)
                {
                    role_health_current = 0.0f;
                    anim.SetBool("die", true);
                    Invoke("死亡",1f);//播放死亡动画
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 攻击()//根据技能距离排序，找出攻击目标
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                // For example, with killnum 3, 11 entries unlock index 4 (技能5攻击), while 10 entries
                // keep it locked.
                if (killDic.Count-killnum >= 8)
                {
                    cant技能[4] = false;
                }
                else
                {
                    cant技能[4] = true;
                }
                攻击流程("飞行", 5,"Min");
                break;
            case "PVZ":
                break;
        }
        
    }

    public override void 技能1攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0],0);
                }
                break;
            case "PVZ":
                break;
        }
        
    }

    public override void 技能2攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Unlike skill 1, this passes role_attack_back_current.
                    普通子弹攻击(子弹, 目标,role_attack_current[1],20.0f,role_attack_back_current, 子弹生成点);
                }
                break;
            case "PVZ":
                break;
        }
        
    }

    public override void 技能3攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Restores this unit's armor, not the target's; the target only has to be
                    // alive for the skill to fire.
                    恢复目标护甲(this.gameObject,role_treatment_current[0]);
                }
                break;
            case "PVZ":
                break;
        }
        
    }


    public override void 技能4攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    普通AOE攻击(目标, 敌方数组, role_attack_current[3], role_skill_dis_current[3], false,2.0f);
                    盾.SetActive(true);
                    // 盾盾 hides 盾 again after three seconds.
                    Invoke("盾盾", 3f);
                }
                break;
            case "PVZ":
                break;
        }
        
    }

    void 盾盾()
    {
        盾.SetActive(false);
    }



    public override void 技能5攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Same AOE call as skill 4 but with the flag true and -8.0f, and without 盾.
                    普通AOE攻击(目标, 敌方数组, role_attack_current[4], role_skill_dis_current[4], true, -8.0f);
                    // Recording the count here relocks the skill until 8 more entries accumulate.
                    killnum = killDic.Count;
                }
                break;
            case "PVZ":
                break;
        }
        
    }
}

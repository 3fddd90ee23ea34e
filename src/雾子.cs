/*
 * Support unit that in 全战 mode picks separate ally targets for skills 2, 3 and 4 before handing
 * control to 攻击流程; in PVZ every override does nothing. Targets come from 友方数组 through 找到最近的血量最低敌人,
 * with its flag set by isController. Skill 5 unlocks after 5 new killDic entries since its last
 * cast. 被动 separately heals the unit itself a little over every three seconds.
 */
using UnityEngine;
using Random = System.Random;
public class 雾子 : MainController
{
    /// <summary>
    /// Holds killDic.Count as of the last 技能5攻击.
    /// </summary>
    int killnum;
    public GameObject 子弹生成点;
    public GameObject 子弹1;
    public GameObject 子弹2;
    public GameObject 子弹3;
    float passiveTime;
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
                // For example, with killnum 2, 7 entries unlock index 4, while 6 entries keep it
                // locked.
                if (killDic.Count-killnum >= 5)
                {
                    cant技能[4] = false;
                }
                else
                {
                    cant技能[4] = true;
                }
                // Without isController only the false-flag search is used. With it, the true-flag
                // result is preferred, and the false-flag result serves as a fallback when the
                // first finds nothing.
                if(!isController)
                {
                    特殊目标[1] = 找到最近的血量最低敌人(友方数组,false);
                    特殊副目标[1] = null;
                }
                else
                {
                    特殊目标[1] = 找到最近的血量最低敌人(友方数组,true);
                    特殊副目标[1] = 找到最近的血量最低敌人(友方数组,false);
                    if (!特殊目标[1] && 特殊副目标[1])
                    {
                        特殊目标[1] = 特殊副目标[1];
                    }
                }
                is特殊目标[1] = true;
                if(!isController)
                {
                    特殊目标[2] = 找到最近的血量最低敌人(友方数组,false);
                    特殊副目标[2] = null;

                    // A 特殊目标[2] closer than 8 units is discarded: one at distance 5 is cleared,
                    // while one at 10 is kept.
                    if (特殊目标[2] && Vector3.Distance(transform.position, 特殊目标[2].transform.position) < 8)
                    {
                        特殊目标[2] = null;
                        特殊副目标[2] = null;
                    }
                }
                else
                {
                    特殊目标[2] = 找到最近的血量最低敌人(友方数组,true);
                    特殊副目标[2] = 找到最近的血量最低敌人(友方数组,false);

                    if (!特殊目标[2] && 特殊副目标[2])
                    {
                        特殊目标[2] = 特殊副目标[2];

                    }
                    if (特殊目标[2] && Vector3.Distance(transform.position, 特殊目标[2].transform.position) < 8)
                    {
                        特殊目标[2] = null;
                        特殊副目标[2] = null;
                    }
                }
                is特殊目标[2] = true;
                
                // Skill index 2 is locked whenever no far-enough target survived the filter above.
                if(!特殊目标[2])
                {
                    cant技能[2] = true;
                }
                else
                {
                    cant技能[2] = false;
                }
                if(!isController)
                {
                    特殊目标[3] = 找到最近的血量最低敌人(友方数组,false);
                    特殊副目标[3] = null;
                }
                else
                {
                    特殊目标[3] = 找到最近的血量最低敌人(友方数组,true);
                    特殊副目标[3] = 找到最近的血量最低敌人(友方数组,false);

                    if (!特殊目标[3] && 特殊副目标[3])
                    {
                        特殊目标[3] = 特殊副目标[3];
                    }
                }
                is特殊目标[3] = true;
                
                攻击流程("飞行", 5,"Max");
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
                    // 技能1攻击 is the only skill aimed at 目标; the others use the 特殊目标 entries chosen
                    // in 攻击.
                    普通子弹攻击(子弹1, 目标,role_attack_current[0],20.0f,0, 子弹生成点);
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
                if (特殊目标[1] && 特殊目标[1].GetComponent<MainController>().role_health_current > 0)
                {
                    // Passes role_treatment_current[0] instead of an attack value, and 10.0f where
                    // skill 1 uses 20.0f.
                    普通子弹攻击(子弹2, 特殊目标[1],role_treatment_current[0],10.0f,0, 子弹生成点);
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
                if (特殊目标[2] && 特殊目标[2].GetComponent<MainController>().role_health_current > 0)
                {
                    // Because of the 8-unit filter in 攻击, 闪现 only gets targets at least 8 units
                    // away.
                    闪现(this.gameObject, 特殊目标[2]);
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
                if (特殊目标[3] && 特殊目标[3].GetComponent<MainController>().role_health_current > 0)
                {
                    // The explosion radius comes from role_bullet_boom_dis[0], and 友方数组 is passed
                    // as the unit list.
                    爆炸子弹攻击(子弹3, 特殊目标[3],role_treatment_current[1],10.0f,0, 子弹生成点, role_bullet_boom_dis[0],友方数组);
                }
                break;
            case "PVZ":
                break;
        }
        
    }

    public override void 技能5攻击()
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                // Runs with no target check, so it fires whenever 攻击流程 selects it. Setting killnum
                // then relocks it until 5 more entries accumulate.
                恢复周围所有队友血量(this.gameObject,友方数组,role_skill_dis_current[4],role_treatment_current[2]);
                killnum = killDic.Count;
                break;
            case "PVZ":
                break;
        }
        
    }

    public override void 被动()
    {
        // The healing frame adds no time and the test is strictly greater-than, so at 60 fps the
        // heal lands about every 182 frames.
        if (passiveTime > 3.0f)
        {
            passiveTime = 0.0f;
            // Reuses role_treatment_current[0], the same amount that skill 2 sends by bullet.
            恢复目标血量(this.gameObject, role_treatment_current[0]);
        }
        else
        {
            passiveTime+=Time.deltaTime;
        }
    }
}

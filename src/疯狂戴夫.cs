/*
 * Defines a four-skill unit for "全战" mode that keeps two extra targets besides 目标. Each 攻击 call
 * fills slot 1 of 特殊目标 with the nearest non-flying enemy and slot 2 with the nearest plant enemy.
 * It then marks both slots in is特殊目标 and runs 攻击流程. Skill 1 hits 目标, skill 2 hits slot 1 without
 * knock-back, skill 3 calls 消灭植物 on slot 2, and skill 4 summons a random plant from the list for
 * the unit's level.
 */
using System.Collections.Generic;
using UnityEngine;

public class 疯狂戴夫 : MainController
{
    public GameObject 衍生物生成点;
    /// <summary>
    /// Each list holds the prefabs for one level and is read only by 技能4攻击. Any list in use must be
    /// non-empty, since Random.Range(0, 0) returns 0 and indexing an empty List throws.
    /// </summary>
    public List<GameObject> 植物列表1, 植物列表2, 植物列表3;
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
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                生命值();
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
                    Invoke("死亡", 1f);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                // Without isController, only the search with flag false is made and the backup
                // slot is cleared. With isController, the flag-true search goes first and the
                // flag-false result is kept as a backup.
                if (!isController)
                {
                    特殊目标[1] = 找到最近非飞行的敌人(敌方数组, false);
                    特殊副目标[1] = null;
                }
                else
                {
                    特殊目标[1] = 找到最近非飞行的敌人(敌方数组, true);
                    特殊副目标[1] = 找到最近非飞行的敌人(敌方数组, false);
                    // Comparing a GameObject with false uses Unity's bool conversion. The
                    // condition therefore means no live primary was found but a live backup was,
                    // in which case the backup becomes the primary.
                    if (特殊目标[1] == false && 特殊副目标[1] == true)
                    {
                        特殊目标[1] = 特殊副目标[1];
                    }
                }
                is特殊目标[1] = true;
                if (!isController)
                {
                    特殊目标[2] = 找到最近植物的敌人(敌方数组, false);
                    特殊副目标[2] = null;
                }
                else
                {
                    特殊目标[2] = 找到最近植物的敌人(敌方数组, true);
                    特殊副目标[2] = 找到最近植物的敌人(敌方数组, false);
                    if (特殊目标[2] == false && 特殊副目标[2] == true)
                    {
                        特殊目标[2] = 特殊副目标[2];
                    }
                }
                is特殊目标[2] = true;
                攻击流程("飞行", 4, "Min");
                break;
            case "PVZ":
                break;
        }
    }
    
    public override void 技能1攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 技能2攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (特殊目标[1] && 特殊目标[1].GetComponent<MainController>().role_health_current > 0)
                {
                    // Knock-back is fixed at 0 here, while skill 1 passes
                    // role_attack_back_current.
                    单体普通攻击(特殊目标[1], role_attack_current[1], role_skill_dis_current[1], 0);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 技能3攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (特殊目标[2] && 特殊目标[2].GetComponent<MainController>().role_health_current > 0)
                {
                    消灭植物(特殊目标[2], role_skill_dis_current[2]);
                }
                break;
            case "PVZ":
                break;
        }
    }

    public override void 技能4攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    switch (role_level)
                    {
                        case 1:
                            // Integer Random.Range excludes its upper bound, so a list of 3 yields
                            // index 0, 1 or 2. The spawn point is offset by -1 to 1 on x and z,
                            // and 25 is passed as the last argument. Levels other than 1 to 3
                            // summon nothing.
                            召唤衍生物(植物列表1[UnityEngine.Random.Range(0, 植物列表1.Count)],role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)),25);
                            break;
                        case 2:
                            召唤衍生物(植物列表2[UnityEngine.Random.Range(0, 植物列表2.Count)],role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)),25);
                            break;
                        case 3:
                            召唤衍生物(植物列表3[UnityEngine.Random.Range(0, 植物列表3.Count)],role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)),25);
                            break;
                    }
                }
                break;
            case "PVZ":
                break;
        }
    }
}

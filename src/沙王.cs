/*
 * Defines a four-skill unit whose overrides all act only when GameMode is "全战". 攻击 passes control
 * to 攻击流程; in every class shown, the middle argument equals the number of 技能N攻击 overrides the
 * class defines. Each skill first checks that 目标 is alive. Skill 1 is a single hit, skill 2 an
 * area hit, skill 3 summons five 衍生物 around 衍生物生成点, and skill 4 heals this unit itself.
 */
using UnityEngine;

public class 沙王 : MainController
{
    /// <summary>
    /// Prefab and spawn anchor read by 技能3攻击. Both must be assigned, since the spawn position is
    /// taken from 衍生物生成点.transform.
    /// </summary>
    public GameObject 衍生物, 衍生物生成点;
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
                攻击流程("非飞行", 4, "Min");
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
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // Index 1 ties this skill to the second entries of role_attack_current and
                    // role_skill_dis_current, so both arrays need at least two entries.
                    普通AOE攻击(目标, 敌方数组, role_attack_current[1], role_skill_dis_current[1], false, role_attack_back_current);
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
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    // These are five separate summons, each at its own random offset of -1 to 1 on
                    // x and z from the spawn point, with y unchanged. The last argument truncates
                    // role_buff_current[0] toward zero, so 2.9 passes 2.
                    召唤衍生物(衍生物,role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f,1f),0,UnityEngine.Random.Range(-1f,1f)),(int)role_buff_current[0]);
                    召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)), (int)role_buff_current[0]);
                    召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)), (int)role_buff_current[0]);
                    召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)), (int)role_buff_current[0]);
                    召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f)), (int)role_buff_current[0]);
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
                    // Heals gameObject, which is this unit, by role_treatment_current[0]. The
                    // live-target check still gates the heal, so with no living 目标 nothing is
                    // healed.
                    恢复目标血量(gameObject, role_treatment_current[0]);
                }
                break;
            case "PVZ":
                break;
        }
    }
}

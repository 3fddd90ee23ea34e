/*
 * Defines a single-skill unit that works in every game mode. Its 战吼技能 spends one use of 初始战吼次数 to
 * fire the "战吼" animator trigger, and 战吼攻击 summons one 衍生物 at 衍生物生成点 with no offset.
 */
using UnityEngine;

public class 阿尼亚 : MainController
{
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
    }

    public override void 攻击()
    {
        攻击流程("非飞行", 1, "Min");
    }

    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
        }
    }

    public override void 战吼技能()
    {
        // Each call with 初始战吼次数 above zero uses one charge and sets the trigger
        // MenuController.Instance.战吼次数 times. If that count is 0 or less, the trigger is set zero
        // times but the charge is still used.
        if (初始战吼次数 > 0)
        {
            初始战吼次数--;
            for (int i = MenuController.Instance.战吼次数; i > 0; i--)
            {
                anim.SetTrigger("战吼");
            }
        }
    }

    public void 战吼攻击()
    {
        召唤衍生物(衍生物,role_level, 衍生物生成点.transform.position,1);
    }
}

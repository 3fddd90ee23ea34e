/*
 * Defines a single-skill unit whose logic runs in every game mode. 攻击 calls 攻击流程 with "Max". Each
 * 技能1攻击 on a living 目标 may be followed by a level-dependent second call aimed at this unit itself.
 */
using UnityEngine;

public class 火枪手 : MainController
{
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
        攻击流程("飞行", 1, "Max");
    }

    public override void 技能1攻击()
    {
        if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
        {
            单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
            // The second call targets gameObject and passes 1, 1 and 0 where the first call passes
            // the attack, range and knock-back values. Level 1 tests Random(50) and level 2 tests
            // Random(30); level 3 or any other level never makes the call.
            switch (role_level)
            {
                case 1:
                    if (Random(50))
                    {
                        单体普通攻击(gameObject, 1f, 1f, 0f);
                    }
                    break;
                case 2:
                    if (Random(30))
                    {
                        单体普通攻击(gameObject, 1f, 1f, 0f);
                    }
                    break;
            }
        }
    }
}

/*
 * Defines a single-skill unit that works in every game mode. It plays 退退退语音 after each hit call on
 * a living 目标.
 */
using UnityEngine;

public class 退退退大妈 : MainController
{
    public AudioClip 退退退语音;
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
            // PlayAudio sits inside the live-target check after the hit call, so no sound plays
            // when the skill finds no target.
            PlayAudio(退退退语音);
        }
    }
}

/*
 * Drives a basic zombie unit on MainController that loses its hand at half health and its head at
 * death. 护甲与血量 updates health and armor in free-for-all mode and clamps health at zero. It then
 * runs the hurt and death checks in either mode, and flags make each part drop only once. 攻击
 * chooses a target per mode and calls 技能1 when the target is alive; 技能1攻击 applies the
 * single-target hit with knockback and an eating sound.
 */
using UnityEngine;
using Random = System.Random;
public class 普通僵尸 : MainController
{
    bool drop头 = false;
    public GameObject 头;
    public GameObject 头生成点; 
    /// <summary>
    /// Shared by the half-health and death checks; whichever runs first drops the hand, and the
    /// other skips it.
    /// </summary>
    bool drop手 = false;
    public GameObject 手;
    public GameObject 手生成点; 
    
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
                break;
            case "PVZ":
                break;
        }

        if (role_health_current <= 0)
        {
            role_health_current = 0.0f;
        }
        //受伤的样子
        if (role_health_current <= 0.5 * role_health_init)
        {
            anim.SetTrigger("hurt");
             if(!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
        }

        //死亡
        if (role_health_current <= 0)
        {
            role_health_current = 0.0f;
            anim.SetBool("die", true);
             // When health falls straight to zero in one call, the half-health block above has
             // already dropped the hand, so this block only adds the head.
             if(!drop手)
            {
                Drop(手, 手生成点);
                drop手 = true;
            }
            if(!drop头)
            {
                Drop(头, 头生成点);
                drop头 = true;
            }
            Invoke("死亡",1f);//播放死亡动画
        }
    }

    public override void 攻击()//根据技能距离排序，找出攻击目标
    {
        switch(MenuController.Instance.GameMode)
        {
            case "全战":
                攻击流程("非飞行", 1,"Min");
                break;
            case "PVZ":
                PVZ面向目标(true);
                if (敌方数组.Length != 0)
                {
                    //找到同行的目标，同行都没有的话找最佳的目标
                    目标 = PVZ同行找到最近的敌人(敌方数组,true);
                    

                    if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        技能1();
                    }
                }
                // Movement runs whether or not skill one fired, and it passes FindListMin of the
                // skill ranges as the distance value.
                僵尸普通移动(本轮是否执行了动作,目标, FindListMin(role_skill_dis_current),role_speed_current,true);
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
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0],role_attack_back_current);
                    PlayAudio(GameManager.Instance.AudioConf.僵尸吃[UnityEngine.Random.Range(0,2)]);
                }
                break;
            case "PVZ":
                if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
                {
                    单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0],role_attack_back_current);
                    PlayAudio(GameManager.Instance.AudioConf.僵尸吃[UnityEngine.Random.Range(0,2)]);
                }
                break;
        }

        
    }
}

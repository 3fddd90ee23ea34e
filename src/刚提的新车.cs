/*
 * A unit controller built on MainController whose combat logic runs only when
 * MenuController.Instance.GameMode is "全战". Under "PVZ", or any other mode string, each override
 * does nothing. 护甲与血量 settles health first and then armor if the unit has any. Once health reaches
 * 0, it clamps health, sets the "die" animation flag and schedules 死亡 one second later. 技能1攻击
 * chooses between a poison hit and a plain hit, depending on whether the target's name appears in
 * the configured car list.
 */
using UnityEngine;

//刚提的新车_Control
public class 刚提的新车 : MainController {

    protected override void Start()
    {
        base.Start();
        //在这里覆盖这个单位的属性
    }

    protected override void Update()
    {
        base.Update();
        //在这里创造这个单位的独特效果
        
    }

    ///<summary>这个类用于管理护甲与血量</summary>
    public override void 护甲与血量()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            生命值();
            // 护甲优先结算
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
                Invoke("死亡", 1);
            }
            break;
        case "PVZ" :
            break;

    }}
    public override void 攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            攻击流程("非飞行", 1, "Min");
            break;
        case "PVZ" :
            break;

    }}
    public override void 技能1攻击()
    {
    switch (MenuController.Instance.GameMode)
    {
        case "全战" :
            if (目标 && 目标.GetComponent<MainController>().role_health_current > 0)
            {
                // This is a linear scan of GameConf.CarList comparing names exactly, and the loop
                // keeps going after a match. An empty list leaves the flag false, so the target
                // gets the plain attack.
                bool isGETCar = false;
                for (int i = 0; i < GameManager.Instance.GameConf.CarList.Count; i++)
                {
                    if (GameManager.Instance.GameConf.CarList[i].name == 目标.name)
                    {
                        isGETCar = true;
                    }
                }
                if (isGETCar)
                {
                   单体剧毒攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current); 
                }
                else
                {
                    单体普通攻击(目标,role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                }
            }
            break;
        case "PVZ" :
            break;

    }}
}

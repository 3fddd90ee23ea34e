/*
 * A MainController unit that can sacrifice four nearby 黑人抬馆_队员 units to summon 衍生物2. In "全战" mode,
 * each 攻击 call rescans allies within the third skill distance for that role, stores them in
 * 黑人抬馆_队员_数组 and toggles cant技能[2] on whether at least four were found, then runs 攻击流程 with a
 * count of 3. 技能3攻击 reads that stored array, so its contents date from the latest 攻击. Skill 2
 * summons 衍生物 at 衍生物生成点. Under "PVZ" or any other mode, every override does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Hanzi2Pinyin;

public class 黑人抬馆_领队 : MainController
{
    //变量添加
    public GameObject[] 黑人抬馆_队员_数组;
    //召唤物
    public GameObject 衍生物;    //得到复制体的预设体
    /// <summary>
    /// The spawn position for both 衍生物 and 衍生物2 is taken from this object's transform.
    /// </summary>
    public GameObject 衍生物生成点;
    /// <summary>
    /// Summoned by skill 3, only after four member deaths have been triggered.
    /// </summary>
    public GameObject 衍生物2;    //得到复制体的预设体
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
                    // The scan is centred on this unit over 友方数组, with the third skill distance,
                    // true and the role name; the result replaces the previous array.
                    黑人抬馆_队员_数组 = 找到范围内的指定角色(gameObject, 友方数组, role_skill_dis_current[2], true, "黑人抬馆_队员");
                    // cant技能[2] is cleared only when four or more members were found, and set in
                    // every other case, including a null result.
                    if (黑人抬馆_队员_数组 != null && 黑人抬馆_队员_数组.Length >= 4)
                    {
                        cant技能[2] = false;
                    }
                    else
                    {
                        cant技能[2] = true;
                    }
                    // The count passed here is 3, where plain units here pass 1.
                    攻击流程("非飞行", 3, "Min");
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
                        单体普通攻击(目标, role_attack_current[0], role_skill_dis_current[0], role_attack_back_current);
                    }
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //技能2的攻击判定
    public override void 技能2攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    // Skill 2 summons 衍生物 with role_level and 99 at 衍生物生成点, with no target or
                    // member check.
                    召唤衍生物(衍生物, role_level, 衍生物生成点.transform.position, 99);
                    break;
                }
            case "PVZ":
                {
                    break;
                }
        }
    }
    //技能3的攻击判定
    public override void 技能3攻击()
    {
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                {
                    // Checked again because the array dates from the last 攻击 call: members that
                    // died since then do not count, and with fewer than four alive nobody is killed.
                    if (黑人抬馆_队员_数组 == null || 黑人抬馆_队员_数组.Length < 4)
                        return;

                    // The first pass only counts entries not marked isDead; nothing is killed
                    // unless this count reaches four.
                    int count = 0;
                    for (int i = 0; i < 黑人抬馆_队员_数组.Length; i++)
                    {
                        if (!黑人抬馆_队员_数组[i].GetComponent<MainController>().isDead)
                            count++;
                    }
                    if (count < 4)
                        return;
                    // The second pass walks the array in order and calls 死亡 on the first four
                    // living members, skipping the rest. For example, with six entries where entry
                    // 1 is already dead, entries 0, 2, 3 and 4 die and entry 5 survives.
                    count = 0;
                    for (int i = 0; i < 黑人抬馆_队员_数组.Length; i++)
                    {
                        if (count < 4 && !黑人抬馆_队员_数组[i].GetComponent<MainController>().isDead)
                        {
                            黑人抬馆_队员_数组[i].GetComponent<MainController>().死亡();
                            count++;
                        }
                    }
                    // count here is the number of 死亡 calls made, so the summon needs four actual
                    // sacrifices in this pass.
                    if (count >= 4)
                    {
                        召唤衍生物(衍生物2, role_level, 衍生物生成点.transform.position, 99);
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

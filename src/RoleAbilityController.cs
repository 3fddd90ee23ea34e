using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of MainController. Holds a unit's working values and fills them in Start from the
/// RoleAbility asset for the unit's level. The lists are copies, so changing them in a fight never
/// changes the asset.
/// </summary>
public class RoleAbilityController : MonoBehaviour
{
    public RoleAbility role;
    /// <summary>
    /// 1, 2 or 3. The placing code writes it after Instantiate and before Start runs; a prefab
    /// keeps level 1.
    /// </summary>
    public int role_level = 1;
    public bool 是否为复制体;

    [Header("血量")]
    public float role_health_init;
    public float role_health_current;
    [Header("护甲")]
    public float role_armor_init;
    public float role_armor_current;
    public bool role_has_armor;
    [Header("移动速度")]
    public float role_speed_init;
    public float role_speed_current;
    [Header("闪避率")]
    public float role_miss_current;
    [Header("击退力")]
    public float role_attack_back_current;
    [Header("攻击力")]
    public List<float> role_attack_init;
    public List<float> role_attack_current;
    [Header("技能CD")]
    public List<float> role_skill_cd_init;
    /// <summary>
    /// The value a cooldown restarts from after a cast. Freezing doubles it.
    /// </summary>
    public List<float> role_skill_cd_init_max;
    /// <summary>
    /// Time left for each skill. It counts down every frame, and a skill is ready at 0 or less.
    /// </summary>
    public List<float> role_skill_cd_current;
    [Header("技能范围")]
    public List<float> role_skill_dis_init;
    public List<float> role_skill_dis_current;
    [Header("治疗量")]
    public List<float> role_treatment_current;
    [Header("增益")]
    public List<float> role_buff_current;
    [Header("子弹爆炸范围")]
    public List<float> role_bullet_boom_dis;
    [Header("技能释放无视距离")]
    public List<bool> role_skill_ignore_dis_init;
    [Header("技能名称")]
    public List<string> role_skill_name;
    [Header("无法击退")]
    public bool role_cant_attack_back;
    /// <summary>
    /// The name of the RoleAbility.Racial value, such as "植物" or "人类".
    /// </summary>
    [Header("种族")]
    public string role_racial;
    [Header("属性")]
    public bool is火系;
    public bool is冰系;
    public bool is水系;
    public bool is草系;
    public bool is飞行系;
    public bool is地面;

    protected virtual void Start()
    {
        // Levels 2 and 3 take the _2 and _3 fields; any other value is treated as level 1.
        role_health_init = ByLevel(role.role_health_init_1, role.role_health_init_2, role.role_health_init_3);
        role_speed_init = ByLevel(role.role_speed_init_1, role.role_speed_init_2, role.role_speed_init_3);
        role_miss_current = ByLevel(role.role_miss_init_1, role.role_miss_init_2, role.role_miss_init_3);
        role_armor_init = ByLevel(role.role_armor_init_1, role.role_armor_init_2, role.role_armor_init_3);
        role_attack_back_current = ByLevel(role.role_attack_back_init_1, role.role_attack_back_init_2, role.role_attack_back_init_3);
        role_attack_init = Copy(ByLevel(role.role_attack_init_1, role.role_attack_init_2, role.role_attack_init_3));
        role_skill_cd_init = Copy(ByLevel(role.role_skill_cd_init_1, role.role_skill_cd_init_2, role.role_skill_cd_init_3));
        role_skill_dis_init = Copy(ByLevel(role.role_skill_dis_init_1, role.role_skill_dis_init_2, role.role_skill_dis_init_3));
        role_treatment_current = Copy(ByLevel(role.role_treatment_init_1, role.role_treatment_init_2, role.role_treatment_init_3));
        role_buff_current = Copy(ByLevel(role.role_buff_init_1, role.role_buff_init_2, role.role_buff_init_3));
        role_health_current = role_health_init;
        role_armor_current = role_armor_init;
        role_speed_current = role_speed_init;
        role_attack_current = Copy(role_attack_init);
        role_skill_dis_current = Copy(role_skill_dis_init);
        // Every cooldown starts full and counts down from the first frame of the fight, so no
        // skill fires at once. Units that should open with a cast call 技能CD置0 in their Start.
        role_skill_cd_init_max = Copy(role_skill_cd_init);
        role_skill_cd_current = Copy(role_skill_cd_init);

        role_has_armor = role.role_has_armor;
        role_cant_attack_back = role.role_cant_attack_back;
        role_skill_ignore_dis_init = Copy(role.role_skill_ignore_dis_init);
        role_skill_name = Copy(role.role_skill_name);
        role_bullet_boom_dis = Copy(role.role_bullet_boom_dis);
        role_racial = role.role_racial.ToString();
        is火系 = role.is火系;
        is冰系 = role.is冰系;
        is水系 = role.is水系;
        is草系 = role.is草系;
        is飞行系 = role.is飞行系;
        is地面 = role.is地面;
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// The value for role_level: the second for level 2, the third for level 3, else the first.
    /// </summary>
    private T ByLevel<T>(T level1, T level2, T level3)
    {
        return role_level == 2 ? level2 : role_level == 3 ? level3 : level1;
    }

    /// <summary>
    /// A new list with the same items.
    /// </summary>
    private static List<T> Copy<T>(List<T> source)
    {
        return new List<T>(source);
    }
}

/*
 * Asset describing one role: store data, stats, skills and descriptive flags. Numeric stats come
 * in three fields suffixed _1, _2 and _3, and many values are lists. The shop code reads 不启用,
 * is_store, store_price, roleName, roleImg, store_describe and store_need_first from it. SVStore
 * loads every asset under Resources/RoleAbility.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Conf/Role_Ability")]
public class RoleAbility : ScriptableObject
{
    /// <summary>
    /// When true, SVStore creates no shop card for this role, even if is_store is set.
    /// </summary>
    public bool 不启用;
    /// <summary>
    /// Matched against the player's RoleList and PropList to decide ownership, and handed to
    /// SVStore as the bought item's name.
    /// </summary>
    public string roleName;
    public int 价格;
    public int PVZ价格;
    public int PVZ冷却;
    public Sprite roleImg;
    [Header("血量")]
    public float role_health_init_1;
    public float role_health_init_2;
    public float role_health_init_3;
    [Header("移动速度")]
    public float role_speed_init_1;
    public float role_speed_init_2;
    public float role_speed_init_3;
    [Header("闪避率")]
    public float role_miss_init_1;
    public float role_miss_init_2;
    public float role_miss_init_3;
    [Header("护甲")]
    public float role_armor_init_1;
    public float role_armor_init_2;
    public float role_armor_init_3;
    public bool role_has_armor;
    [Header("击退力")]
    public float role_attack_back_init_1;
    public float role_attack_back_init_2;
    public float role_attack_back_init_3;
    [Header("攻击力")]
    public List<float> role_attack_init_1;
    public List<float> role_attack_init_2;
    public List<float> role_attack_init_3;
    [Header("技能CD")]
    public List<float> role_skill_cd_init_1;
    public List<float> role_skill_cd_init_2;
    public List<float> role_skill_cd_init_3;
    [Header("技能范围")]
    public List<float> role_skill_dis_init_1;//1范围=中等方块地图的一格
    public List<float> role_skill_dis_init_2;
    public List<float> role_skill_dis_init_3;
    [Header("治疗量")]
    public List<float> role_treatment_init_1;
    public List<float> role_treatment_init_2;
    public List<float> role_treatment_init_3;
    [Header("增益")]
    public List<float> role_buff_init_1;
    public List<float> role_buff_init_2;
    public List<float> role_buff_init_3;
    [Header("无法击退")]
    public bool role_cant_attack_back;
    [Header("技能释放无视距离")]
    public List<bool> role_skill_ignore_dis_init;
    [Header("技能类型")]
    public List<Role_skill_type> role_skill_type;
    [Header("子弹爆炸范围")]
    public List<float> role_bullet_boom_dis;
    [Header("种族")]
    public Racial role_racial;
    [Header("家族")]
    public Family role_family;//家族
    [Header("属性")]
    public bool is火系;
    public bool is冰系;
    public bool is水系;
    public bool is草系;
    public bool is电系;
    public bool is飞行系;
    public bool is地面;
    public bool is机械;
    public bool is恶魔;
    [Header("星级")]
    public int role_star;
    [Header("体型")]
    public Role_size role_size;

    [Header("技能名称")]
    public List<string> role_skill_name;
    [Header("1级技能信息")]
    public List<string> role_skill_info_1;
    [Header("2级技能信息")]
    public List<string> role_skill_info_2;
    [Header("3级技能信息")]
    public List<string> role_skill_info_3;
    [Header("图鉴")]
    public string 图鉴信息;
    [Header("商店")]
    public bool is_store;
    public int store_price;
    public string store_describe;
    /// <summary>
    /// Each name here must be in the player's RoleList or PropList before the card becomes buyable;
    /// an empty list imposes no requirement.
    /// </summary>
    public List<string> store_need_first;
    /// <summary>
    /// Unity serializes enum fields by their numeric value, so inserting or reordering members
    /// changes what existing assets mean; this applies to all four nested enums.
    /// </summary>
    public enum Role_skill_type
    {
        近战,
        远程,
        治疗,
        增益
    }
    public enum Role_size
    {
        地面,
        微小,
        小,
        中,
        大,
        超大
    }
    public enum Racial
    {
        无种族,
        人类,
        恶魔,
        机械,
        野兽,
        植物,
        僵尸,
        亡灵,
        兽人,
        精灵
    }
    public enum Family
    {
        无家族,
        豌豆家族,
        西瓜家族,
        毒蝎军团
    }
}

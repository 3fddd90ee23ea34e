using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家ScriptableObject,用于所有玩家数据
/// </summary>
[CreateAssetMenu(fileName = "Conf/PlayerConf", menuName = "Conf/PlayerConf")]
public class PlayerConf : ScriptableObject
{
    /// <summary>
    /// 玩家的名字
    /// </summary>
    public string playerName;
    /// <summary>
    /// 角色列表
    /// </summary>
    public List<string> RoleList;
    /// <summary>
    /// 玩家开了的植物大乱斗的等级
    /// </summary>
    public List<int> ASLevelList;
    /// <summary>
    /// 玩家开了的植物大战僵尸的等级
    /// </summary>
    public List<int> PVZLevelList;
    /// <summary>
    /// 玩家通关了的植物大乱斗的等级
    /// </summary>
    public List<int> ASCompleteLevelList;
    /// <summary>
    /// 玩家通关了的植物大战僵尸的等级
    /// </summary>
    public List<int> PVZCompleteLevelList;
    /// <summary>
    /// 玩家的金钱
    /// </summary>
    public int Money;
    /// <summary>
    /// 玩家的道具
    /// </summary>
    public List<string> PropList;
}

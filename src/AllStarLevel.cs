/*
 * Asset holding one level's settings: number, name, a 不启用 flag, price and role-count caps, role
 * names, positions and reward lists.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "AllStarLevel")]
public class AllStarLevel : ScriptableObject
{
    public int level;
    public string levelName;

    public bool 不启用;
    public int MaxPrice;
    public int MaxRoleNum;
    public List<string> RoleNameList;
    public List<Vector3> Pos;

    [Header("奖励")]
    public List<string> rewardRole;
    public List<int> rewardNum;

}

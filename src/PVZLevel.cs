/*
 * Asset describing one level: number, name, a 不启用 flag, start and gap times, per-wave times, role
 * prefabs, and a normal list plus five wave lists of Vector3 entries. It also holds reward role
 * names and counts.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "PVZLevel")]
public class PVZLevel : ScriptableObject
{
    public int level;
    public string levelName;

    public bool 不启用;
    public float startTime;
    public float gapTime;
    public List<float> waveTime;
    public List<GameObject> RoleList;
    [Header("普通波")]
    public List<Vector3> normal1;
    [Header("第1波")]
    public List<Vector3> wave1;
    [Header("第2波")]
    public List<Vector3> wave2;
    [Header("第3波")]
    public List<Vector3> wave3;
    [Header("第4波")]
    public List<Vector3> wave4;
    [Header("第5波")]
    public List<Vector3> wave5;

    [Header("奖励")]
    public List<string> rewardRole;
    public List<int> rewardNum;
}

/*
 * Asset for one level: card types and, at the same index, how many of each.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName ="Conf/SheepLevelConf",menuName ="Conf/SheepLevelConf")]
public class SheepLevelConf : ScriptableObject
{
    public bool 不启用;
    public List<SheepCardConf> sheepList;
    public List<int> sheepInitNumList;
}

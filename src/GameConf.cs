/*
 * Asset listing prop names, base plant prefabs and car prefabs. GameManager loads it from the
 * Resources path GameConf/GameConf in Start.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Conf/GameConf", menuName = "Conf/GameConf")]
public class GameConf : ScriptableObject
{
    [Header("道具")]
    [Tooltip("道具列表")]
    public List<string> PropList;
    [Header("植物")]
    [Tooltip("基础植物列表")]
    public List<GameObject> NormalPlantList;

    [Header("车辆")]
    [Tooltip("车辆列表")]
    public List<GameObject> CarList;

}

/*
 * Asset for a purchasable prop: price, name, image, description, and the needFirst prerequisite
 * names that the shop checks.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Conf/StoreConf", menuName = "Conf/StoreConf")]
public class StoreConf : ScriptableObject
{
    public bool 不启用;
    public int confNum;
    public string confName;
    public Sprite confImg;
    public int price;
    public string confDescribe;


    public List<string> needFirst;
}

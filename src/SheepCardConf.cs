using UnityEngine;

/// <summary>
/// One kind of card in the Sheep game: the picture on the card and the unit that a set of three
/// brings out.
/// </summary>
[CreateAssetMenu(fileName = "Conf/SheepCardConf", menuName = "Conf/SheepCardConf")]
public class SheepCardConf : ScriptableObject
{
    public Sprite confImg;
    public GameObject prefab;
}

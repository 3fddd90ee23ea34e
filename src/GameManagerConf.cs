/*
 * Asset holding the chosen mode strings, the current AllStarLevel and PVZLevel assets, and an
 * integer SheepLevel.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameManagerConf", menuName = "GameManagerConf")]
public class GameManagerConf : ScriptableObject
{
    public string ASGameMode;
    public AllStarLevel currASLevel;

    public string PVZGameMode;
    public PVZLevel currPVZLevel;

    public int SheepLevel;
}

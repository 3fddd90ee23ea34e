using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene's shared state: the game modes, the start and end flags, the cameras, the two teams
/// and the player's save (money, roles, props, levels).
/// </summary>
public class MenuController : MonoBehaviour
{
    public static MenuController Instance;

    /// <summary>
    /// "全战", "PVZ" or "图鉴"
    /// </summary>
    public string GameMode;
    /// <summary>
    /// "原始", "ACT", "RTS" or "Sheep"
    /// </summary>
    public string GameMode2;
    public int 战吼次数;
    public Camera 主摄像机;
    public GameObject 旋转摄像机;
    public bool StartGameBool;
    public bool EndGameBool;
    /// <summary>
    /// The player's save. It is a copy, so saving never changes the PlayerConf asset.
    /// </summary>
    public PlayerConf playerconf;
    /// <summary>
    /// The units tagged 红队 and 蓝队, found again every frame.
    /// </summary>
    public GameObject[] 红队数组;
    public GameObject[] 蓝队数组;
    public float 红队人数;
    public float 蓝队人数;
    /// <summary>
    /// 提示文字
    /// </summary>
    public Text tipsText;

    private const string PlayerConfFile = "Game/PlayerConf.es3";
    private const string PlayerConfKey = "PlayerConf";

    private void Awake()
    {
        Instance = this;
        // The save is read here, before the shop and the card lists build themselves in their
        // Awake. EasySave must be awake first, or the asset's values are used.
        if (EasySave.Instance && EasySave.Instance.HasGameSaveData(PlayerConfFile))
        {
            playerconf = ES3.Load<PlayerConf>(PlayerConfKey, PlayerConfFile);
        }
        else
        {
            playerconf = CopyPlayerConf(Resources.Load<PlayerConf>("GameConf/PlayerConf"));
        }
        红队数组 = new GameObject[0];
        蓝队数组 = new GameObject[0];
    }

    private void Update()
    {
        红队数组 = GameObject.FindGameObjectsWithTag("红队");
        蓝队数组 = GameObject.FindGameObjectsWithTag("蓝队");
        红队人数 = 红队数组.Length;
        蓝队人数 = 蓝队数组.Length;
    }

    /// <summary>
    /// The win check of a designed level, called every frame once the game has started. When the
    /// blue team is gone and red units remain, the level's rewards are given once, the level is
    /// recorded as complete and the next one as open, and the game ends.
    /// </summary>
    public void ASSuccess(AllStarLevel level)
    {
        if (AllStarGameManager.Instance.ASGameMode != "Level" || !level || EndGameBool)
        {
            return;
        }
        if (蓝队数组.Length > 0 || 红队数组.Length == 0)
        {
            return;
        }
        // The rewards come with the first win of the level only.
        if (!playerconf.ASCompleteLevelList.Contains(level.level))
        {
            for (int i = 0; i < level.rewardRole.Count; i++)
            {
                if (!playerconf.RoleList.Contains(level.rewardRole[i]))
                {
                    AddSavePlayerRole(level.rewardRole[i]);
                }
            }
            int money = 0;
            for (int i = 0; i < level.rewardNum.Count; i++)
            {
                money += level.rewardNum[i];
            }
            SavePlayerMoney(playerconf.Money + money);
            playerconf.ASCompleteLevelList.Add(level.level);
        }
        if (!playerconf.ASLevelList.Contains(level.level + 1))
        {
            playerconf.ASLevelList.Add(level.level + 1);
        }
        SavePlayerConf();
        SetTips("通关成功");
        EndGameBool = true;
    }

    public void SetTips(string tips)
    {
        tipsText.gameObject.SetActive(true);
        tipsText.text = tips;
    }

    public void SavePlayerMoney(int money)
    {
        playerconf.Money = money;
        SavePlayerConf();
    }

    public void AddSaveProp(string prop)
    {
        if (!playerconf.PropList.Contains(prop))
        {
            playerconf.PropList.Add(prop);
        }
        SavePlayerConf();
    }

    public void AddSavePlayerRole(string role)
    {
        if (!playerconf.RoleList.Contains(role))
        {
            playerconf.RoleList.Add(role);
        }
        SavePlayerConf();
    }

    private void SavePlayerConf()
    {
        ES3.Save(PlayerConfKey, playerconf, PlayerConfFile);
    }

    /// <summary>
    /// A new PlayerConf with the asset's values and its own lists.
    /// </summary>
    private static PlayerConf CopyPlayerConf(PlayerConf asset)
    {
        PlayerConf conf = ScriptableObject.CreateInstance<PlayerConf>();
        conf.playerName = asset.playerName;
        conf.RoleList = new List<string>(asset.RoleList);
        conf.ASLevelList = new List<int>(asset.ASLevelList);
        conf.PVZLevelList = new List<int>(asset.PVZLevelList);
        conf.ASCompleteLevelList = new List<int>(asset.ASCompleteLevelList);
        conf.PVZCompleteLevelList = new List<int>(asset.PVZCompleteLevelList);
        conf.Money = asset.Money;
        conf.PropList = new List<string>(asset.PropList);
        return conf;
    }
}

/*
 * Sets up the PVZ scene: Awake registers the singleton, reads the mode and current level from the
 * shared GameManagerConf asset and forces landscape. Start finds the "SV" object, which StartGame
 * hides after raising MenuController's start flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PVZGameManager : MonoBehaviour
{
    public static PVZGameManager Instance;

    public string PVZGameMode;
    public GameObject plant;

    public GameObject Sv;

    public GameManagerConf gameManagerConf;
    public PVZLevel level;
    private void Awake()
    {
        Instance = this;
        GetGameManagerConf();
        Screen.orientation = ScreenOrientation.LandscapeLeft; //开始游戏，界面为横向
    }

    void Start()
    {
        // GameObject.Find only returns active objects, so "SV" must be active at Start, and
        // StartGame relies on Start having run.
        Sv = GameObject.Find("SV");
    }

    void Update()
    {

    }

    public void StartGame()
    {
        MenuController.Instance.StartGameBool = true;
        Sv.SetActive(false);
    }
    public void GetGameManagerConf()
    {
        gameManagerConf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        PVZGameMode = gameManagerConf.PVZGameMode;
        level = gameManagerConf.currPVZLevel;
    }

    public void OpenUI(GameObject curUI)
    {
        curUI.SetActive(true);
    }
    public void CloseUI(GameObject curUI)
    {
        curUI.SetActive(false);
    }
}

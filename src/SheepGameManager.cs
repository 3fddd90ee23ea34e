/*
 * Holds the static Instance, forces portrait orientation, and offers start, config loading and UI
 * open or close helpers for buttons.
 */
using UnityEngine;

public class SheepGameManager : MonoBehaviour
{
    public static SheepGameManager Instance;
    public string PVZGameMode;

    public GameManagerConf gameManagerConf;
    public PVZLevel level;

    private void Awake()
    {
        // Each Awake overwrites Instance, so the last loaded manager is the one others reach.
        Instance = this;
        Screen.orientation = ScreenOrientation.Portrait;
    }

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void StartGame()
    {
        MenuController.Instance.StartGameBool = true;
    }

    public void GetGameManagerConf()
    {
        // PVZGameMode and level are only filled once this is called, read from Resources at
        // GameConf/GameManagerConf.
        gameManagerConf = Resources.Load<GameManagerConf>("GameConf/GameManagerConf");
        PVZGameMode = gameManagerConf.PVZGameMode;
        level = gameManagerConf.currPVZLevel;
    }

    //UI的开启和关闭
    public void OpenUI(GameObject curUI)
    {
        curUI.SetActive(true);
    }
    public void CloseUI(GameObject curUI)
    {
        curUI.SetActive(false);
    }
}

/*
 * Central state for the tile-matching game. Awake reads the level from gameManagerConf, copies
 * that level's card types and counts, shows only its map and fills the draw pool before any card's
 * Start draws from it. Each frame it turns a finished touch into a pick that moves the card into
 * choosedSheepList, checks for a win, and in PVZSheep mode spawns zombies on a timer.
 * sheepInitNumList counts cards still on the board per type, while sheepNumList is the pool
 * GetCard draws from during deals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SheepManager : MonoBehaviour
{
    public static SheepManager Instance;
    public Dropdown dpn;
    public int levelNum;
    public List<SheepLevelConf> levelList;
    public List<GameObject> levelMap;
    public SheepLevelConf sheepLevel;
    public List<SheepCardConf> sheepList;
    public List<int> sheepInitNumList;
    public List<int> sheepNumList;
    public List<SheepCardConf> choosedSheepList;

    public Camera cam;
    public string GameMode;
    public GameManagerConf gameManagerConf;
    public GameObject initPlant;

    public Vector3 lastPos;

    public GameObject endText;

    public bool stopGenerate;
    public List<GameObject> zombieList;
    public List<GameObject> zombieBornPointList;

    public float zombieTime;
    public float zombieTimeMax;

    private void Awake()
    {
        Instance = this;
        LoadData();
        if (GameMode == "PVZSheep")
        {
            initPlant.SetActive(true);
        }

        // Add appends, so any entries already in these serialized lists stay in front of the
        // level's own.
        foreach (SheepCardConf card in levelList[levelNum].sheepList)
        {
            sheepList.Add(card);
        }
        foreach (int item in levelList[levelNum].sheepInitNumList)
        {
            sheepInitNumList.Add(item);
        }

        levelMap[levelNum].SetActive(true);
        // levelMap needs at least as many entries as levelList.
        for (int i = 0; i < levelList.Count; i++)
        {
            if (levelNum != i)
            {
                levelMap[i].SetActive(false);
            }
        }

        ResetCard();

        Screen.orientation = ScreenOrientation.Portrait;
    }

    void Start()
    {
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        zombieTime = 0f;
        zombieTimeMax = 1.5f;
    }

    void Update()
    {
        Click();

        isWin();
        GenerateZombie();
    }

    private void LoadData()
    {
        // Negative levels reset to 0; level 0 plays plain mode, and 1 or higher, e.g. 2, sets
        // levelNum 2 and PVZSheep mode.
        if (gameManagerConf.SheepLevel < 0)
        {
            gameManagerConf.SheepLevel = 0;
            levelNum = 0;
            GameMode = "";
            return;
        }
        else
        {
            levelNum = gameManagerConf.SheepLevel;

            if (gameManagerConf.SheepLevel >= 1)
            {
                GameMode = "PVZSheep";
                return;
            }
            GameMode = "";
        }
    }

    private void Click()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended))
            {
                ClickGet();
            }
        }

    }

    private void ClickGet()
    {
        //点击图层获得
        RaycastHit hit;
        // The ray is built from Input.mousePosition, and only colliders tagged "Sheep" whose card
        // allows clicks count.
        if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject.tag == "Sheep")
        {
            if (hit.collider.gameObject.GetComponent<SheepCardController>().canClick)
            {
                //进入加载游戏界面
                MenuController.Instance.StartGameBool = true;

                // Uses the index the card drew, so the on-board count of that type drops by one;
                // the card is then hidden and its position stored in lastPos.
                Instance.sheepInitNumList[hit.collider.gameObject.GetComponent<SheepCardController>().n]--;

                Instance.choosedSheepList.Add(hit.collider.gameObject.GetComponent<SheepCardController>().sheep);
                PlayAudio(GameManager.Instance.AudioConf.发射豌豆子弹);

                hit.collider.gameObject.SetActive(false);

                lastPos = hit.collider.gameObject.transform.position;
            }
        }
    }

    public void RotateCard()
    {
        // Ignored while a reshuffle spin is still running.
        if (!SheepMapController.Instance.canClick)
        {
            return;
        }

        levelMap[levelNum].GetComponent<SheepMapController>().ResetCard();

        PlayAudio(GameManager.Instance.AudioConf.挖植物);
    }

    public void ResetCard()
    {
        sheepNumList.Clear();
        for (int i = 0; i < sheepInitNumList.Count; i++)
        {
            sheepNumList.Add(sheepInitNumList[i]);
        }
    }

    private void isWin()
    {
        int count = 0;
        // count is the number of cards still on the board; with an empty bar too, spawning stops,
        // and once no 蓝队 remains the end text shows.
        for (int i = 0; i < sheepInitNumList.Count; i++)
        {
            count += sheepInitNumList[i];
        }
        if (count == 0 && choosedSheepList.Count == 0)
        {
            stopGenerate = true;
        }

        if (count == 0 &&choosedSheepList.Count == 0
            && MenuController.Instance.蓝队数组.Length == 0
            )
        {
            endText.SetActive(true);
            MenuController.Instance.EndGameBool = true;
        }
    }

    public void PlayAudio(AudioClip clip)
    {
        AudioManager.Instance.PlayEFAudio(clip);
    }

    private void LoadMap()
    {
        
    }

    private void GenerateZombie()
    {
        if (GameMode != "PVZSheep") return;
        if (MenuController.Instance.StartGameBool == false)
        {
            return;
        }
        if (stopGenerate)
        {
            return;
        }

        zombieTime += Time.deltaTime;

        // Spawns one random zombie at a random born point once more than 1.5 s have built up, then
        // restarts from zero so leftover time is dropped.
        if (zombieTime > zombieTimeMax)
        {
            GameObject zombie = Instantiate(zombieList[Random.Range(0, zombieList.Count)],
                zombieBornPointList[Random.Range(0, zombieBornPointList.Count)].transform.position, new Quaternion(0, 0, 0, 0));
            zombie.GetComponent<MainController>().是否为衍生物 = true;
            zombie.GetComponent<MainController>().友方队名 = "蓝队";
            zombieTime = 0f;
        }
    }

    public void Drop_select(int n)
    {
        // Dropdown option 0 does nothing; option k selects level k - 1 and reloads the scene,
        // whose Awake then reads it back through LoadData.
        if (SheepManager.Instance.dpn.value == 0) return;
        gameManagerConf.SheepLevel = SheepManager.Instance.dpn.value - 1;
        levelNum = gameManagerConf.SheepLevel;

        PoolManager.Instance.Clear();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}

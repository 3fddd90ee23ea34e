/*
 * Runs the slot bar of chosen cards each frame: mirrors SheepManager's choosedSheepList into seven
 * slots, clears any card type held three or more times, and reloads the scene on a loss.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SheepChoosedCard : MonoBehaviour
{
    public List<GameObject> cardList;
    public GameObject plantBornPoint1;
    public GameObject plantBornPoint2;

    private void Update()
    {
        GetChoosedSheep();
        GetThree();
        isDie();
    }

    public void GetChoosedSheep()
    {
        for (int i = 0; i < SheepManager.Instance.choosedSheepList.Count; i++)
        {
            // cardList must hold at least seven slots, and child 1 of each slot shows the card
            // image.
            cardList[i].SetActive(true);
            cardList[i].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = SheepManager.Instance.choosedSheepList[i].confImg;
        }

        for (int i = SheepManager.Instance.choosedSheepList.Count; i < 7; i++)
        {
            cardList[i].SetActive(false);
        }
    }

    //消除植物
    private void GetThree()
    {
        for (int i = 0; i < SheepManager.Instance.sheepList.Count; i++)
        {
            // Three or more copies of a type remove every copy of it, so four copies all go at
            // once.
            if (SheepManager.Instance.choosedSheepList.FindAll(s => s == SheepManager.Instance.sheepList[i]).Count >= 3)
            {
                SheepManager.Instance.choosedSheepList.RemoveAll(s => s == SheepManager.Instance.sheepList[i]);
                SheepManager.Instance.PlayAudio(GameManager.Instance.AudioConf.点击铲子);

                //生成消除的待定植物
                if (!SheepManager.Instance.sheepList[i].prefab || SheepManager.Instance.GameMode != "PVZSheep") return;
                // The plant spawns at a random x between the two born points, at the first point's
                // y and at z 2, on team "红队".
                GameObject plant = Instantiate(SheepManager.Instance.sheepList[i].prefab,
                    new Vector3(Random.Range(plantBornPoint1.transform.position.x, plantBornPoint2.transform.position.x),
                    plantBornPoint1.transform.position.y, 2), new Quaternion(0, 0, 0, 0));
                plant.GetComponent<MainController>().是否为衍生物 = true;
                plant.GetComponent<MainController>().友方队名 = "红队";
            }
        }
    }

    //判定是否失败
    private void isDie()
    {
        // A full bar of seven cards, or no 红队 left in PVZSheep mode, clears the pool and reloads
        // the current scene.
        if (SheepManager.Instance.choosedSheepList.Count >= 7)
        {
            PoolManager.Instance.Clear();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        if (SheepManager.Instance.GameMode == "PVZSheep" && MenuController.Instance.红队数组.Length == 0)
        {
            PoolManager.Instance.Clear();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

}

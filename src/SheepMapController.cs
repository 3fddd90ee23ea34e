/*
 * Blocks clicks during a reshuffle and reopens them once enough cards report a finished spin.
 */
using UnityEngine;

public class SheepMapController : MonoBehaviour
{
    public static SheepMapController Instance;

    public int finishNum;
    public bool canClick;

    private void Awake()
    {
        Instance = this;
        canClick = true;
    }

    private void Update()
    {
        // finishNum, raised by each card at the end of its spin, is compared with the sum of
        // on-board counts; a sum of 0 reopens clicks at once.
        int n = 0;
        for (int i = 0; i < SheepManager.Instance.sheepInitNumList.Count; i++)
        {
            n += SheepManager.Instance.sheepInitNumList[i];
        }

        if (finishNum >= n)
        {
            canClick = true;
        }
    }

    //重置所有卡牌
    public void ResetCard()
    {
        finishNum = 0;
        canClick = false;
        SheepManager.Instance.ResetCard();
        // Every child needs a SheepCardController.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<SheepCardController>().StartRotate();
        }
    }
}

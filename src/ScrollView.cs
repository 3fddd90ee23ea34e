/*
 * Fills a scroll view's content with one CardController per enabled RoleAbility asset, ordered by
 * ascending 价格. It configures the Card template, then clones it under SvContent, and sorts with an
 * in-place quicksort.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScrollView : MonoBehaviour
{
    public Canvas Canvas;
    public GameObject Sv;
    public GameObject SvContent;
    public GameObject Card;
    public int Num;
    public Resources resources;
    public RoleAbility[] role;
    public GameObject[] Prefabs;
    public int card_role_level;

    void Awake()
    {
        //1级
        card_role_level = 1;
        GenerateCard();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void GenerateCard()
    {
        //清空界面
        if (SvContent.transform.childCount > 0)
        {
            for (int i = 0; i < SvContent.transform.childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount stays fixed while
                // this loop runs.
                Destroy(SvContent.transform.GetChild(i).gameObject);//销毁物体
            }
        }

        role = Resources.LoadAll<RoleAbility>("RoleAbility");
        role = QS(role);
        Num = role.Length;
        //生成预选框
        for (int i = 0; i < Num; i++)
        {
            if (!role[i].不启用)
            {
                // In "Level" mode only roles listed in the player's RoleList get a card.
                if(AllStarGameManager.Instance.ASGameMode == "Level" && !MenuController.Instance.playerconf.RoleList.Contains(role[i].roleName))
                {
                    continue;
                }
                // Set on the template before cloning so the clone's Awake already sees the role
                // and level.
                Card.GetComponent<CardController>().role = role[i];
                Card.GetComponent<CardController>().role_level = card_role_level;

                GameObject.Instantiate(Card, SvContent.transform.position, SvContent.transform.rotation, SvContent.transform);//生成预制体在Content下面、


            }
        }
    }

    private void quicksort(RoleAbility[] a, int left, int right)
    {
        int i = left;
        int j = right;

        if (left >= right) return;

        // Pivot is the last element; i and j close in from both ends, swapping out-of-place pairs
        // until they meet, then the pivot moves to i. Prices 3,1,2: pivot 2, a swap gives 1,3,2, i
        // and j meet at index 1, result 1,2,3.
        RoleAbility temp = a[right];
        int v = a[right].价格;

        while (i != j)
        {
            while (a[i].价格 <= v && i < j) i++;
            while (a[j].价格 >= v && i < j) j--;
            if (i < j)
            {
                RoleAbility tt = a[i];
                a[i] = a[j];
                a[j] = tt;
            }
        }

        a[right] = a[i];
        a[i] = temp;
        quicksort(a, left, i - 1);
        quicksort(a, i + 1, right);
    }

    private RoleAbility[] QS(RoleAbility[] a)
    {
        quicksort(a, 0, a.Length - 1);
        return a;
    }


}

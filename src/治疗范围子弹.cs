/*
 * Area heal bullet that runs 治疗范围子弹击中 with its own 影响数组 and 爆炸范围 in "全战" and does nothing further
 * in "PVZ".
 */
using UnityEngine;
using DG.Tweening;
using EasyUI.Toast;

public class 治疗范围子弹 : BulletController
{
    public override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                治疗范围子弹击中(影响数组, 爆炸范围);
                break;

            case "PVZ":
                break;
        }
    }
}

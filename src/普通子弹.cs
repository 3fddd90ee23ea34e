/*
 * Single-target bullet: in "全战" it homes on 目标 with 普通子弹击中 and is pooled as soon as 目标 is gone,
 * and in "PVZ" it runs along its row with PVZ普通子弹击中.
 */
using UnityEngine;
using DG.Tweening;

public class 普通子弹 : BulletController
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
                if (目标)
                {
                    普通子弹击中(目标);
                }
                else
                {
                    DestroyBullet();
                }
                break;

            case "PVZ":
                PVZ普通子弹击中();
                break;
        }
    }

}

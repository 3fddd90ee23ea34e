/*
 * Arcing bullet that calls 抛物线子弹击中 on 目标 each frame in both modes; only "全战" pools it when 目标 is
 * gone, and in "PVZ" it then stops updating its flight.
 */
using UnityEngine;
using DG.Tweening;

public class 普通抛物线子弹 : BulletController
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
                    抛物线子弹击中(目标);
                }
                else
                {
                    DestroyBullet();
                }
                break;

            case "PVZ":
                if (目标)
                {
                    抛物线子弹击中(目标);
                }
                break;
        }
    }
}

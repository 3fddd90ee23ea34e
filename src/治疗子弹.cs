/*
 * Each frame after the base update, it passes a live 目标 to 治疗子弹击中 and otherwise calls
 * DestroyBullet.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Single-target heal. It is active only in "全战".
/// </summary>
public class 治疗子弹 : BulletController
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
                // Unity's object truth test treats a destroyed target as false, so a target
                // destroyed mid-flight also ends the bullet.
                if (目标)
                {
                    治疗子弹击中(目标);
                }
                else
                {
                    DestroyBullet();
                }
                break;

            case "PVZ":
                break;
        }
    }
}

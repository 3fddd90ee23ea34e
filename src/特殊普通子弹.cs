/*
 * Bullet that, after each base update in 全战, calls 特殊子弹击中 on 目标, and destroys itself if 目标 is
 * gone.
 */
using UnityEngine;
using Random = System.Random;

public class 特殊普通子弹 : BulletController
{
    // Start is called before the first frame update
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
                if(目标){
                    特殊子弹击中(目标);
                }else{
                    DestroyBullet();
                }
                break;
            case "PVZ":
                // PVZ uses a hit check that takes no target, so it runs even when 目标 is null.
                PVZ特殊子弹击中();
                break;
        }
        
        
    }
}

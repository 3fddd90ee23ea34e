/*
 * Bullet that, after the base update each frame, calls 特殊抛物线子弹击中 on its 目标 while one exists.
 */
using UnityEngine;
using Random = System.Random;

public class 特殊抛物线子弹 : BulletController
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
                    特殊抛物线子弹击中(目标);
                }else{
                    // In 全战 a lost 目标 destroys the bullet, whereas the PVZ case just skips the
                    // call and this method leaves the bullet in place.
                    DestroyBullet();
                }
                break;
            case "PVZ":
                if(目标)
                {
                    特殊抛物线子弹击中(目标);
                }
                break;
        }
        
        
    }
}

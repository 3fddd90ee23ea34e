using UnityEngine;
using Random = System.Random;

/// <summary>
/// Each frame runs the base bullet update first, then the explosion hit check using the bullet's
/// own area list and blast radius.
/// </summary>
public class 爆炸子弹 : BulletController
{
    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();

        爆炸子弹击中(影响数组,爆炸范围);
    }
}

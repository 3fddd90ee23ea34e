/*
 * TempEffect that only adds a public 攻击力增益 to unchanged base behavior.
 */
using UnityEngine;
public class AttackIncrease : TempEffect
{
    public float 攻击力增益;

    public override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }
}

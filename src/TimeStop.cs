/*
 * TempEffect that adds nothing to the base Start and Update.
 */
using UnityEngine;

public class TimeStop : TempEffect
{
    public override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }
}

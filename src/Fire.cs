/*
 * Temporary effect that destroys itself on start when its host's MainController is is水系 or is火系.
 */
using UnityEngine;

public class Fire : TempEffect
{
    public override void Start()
    {
        base.Start();
        if(tempParent.GetComponent<MainController>().is水系 || tempParent.GetComponent<MainController>().is火系)
        {
            DestroyTempEffect();
        }
    }

    protected override void Update()
    {
        base.Update();
    }
}

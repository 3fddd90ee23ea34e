using UnityEngine;
/// <summary>
/// Each trigger method forwards to a named skill method up the hierarchy. DontRequireReceiver means
/// a parent without that method does nothing and raises no error. 触发亡语 starts at the parent, as
/// the unit's handler has its name and this object would otherwise receive its own message.
/// </summary>
public class Skill : MonoBehaviour
{
    

    private void 触发技能1攻击()
    {
        SendMessageUpwards("技能1攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发技能2攻击()
    {
        SendMessageUpwards("技能2攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发技能3攻击()
    {
        SendMessageUpwards("技能3攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发技能4攻击()
    {
        SendMessageUpwards("技能4攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发技能5攻击()
    {
        SendMessageUpwards("技能5攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发变身()
    {
        SendMessageUpwards("变身", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发战吼()
    {
        SendMessageUpwards("战吼攻击", SendMessageOptions.DontRequireReceiver);
    }

    private void 触发亡语()
    {
        transform.parent.SendMessageUpwards("触发亡语", SendMessageOptions.DontRequireReceiver);
    }
}

using UnityEngine;

/// <summary>
/// Base of the timed effects (attack buff, fire, freeze, silence, time stop). An effect sits in
/// the effect holder of the unit it affects (the unit's child 0/1) and ends itself after 持续时长.
/// MainController instantiates effects; BulletController takes them from PoolManager and calls
/// Start by hand.
/// </summary>
public class TempEffect : MonoBehaviour
{
    /// <summary>
    /// 特效名称
    /// </summary>
    public string 特效名称;
    /// <summary>
    /// 持续时长, in seconds
    /// </summary>
    public float 持续时长;
    /// <summary>
    /// The unit that made the effect. It gets the kill credit for burning.
    /// </summary>
    public GameObject 创建者;
    public float speed;
    /// <summary>
    /// The unit that carries the effect.
    /// </summary>
    protected GameObject tempParent;

    public virtual void Start()
    {
        // The effect holder is the unit's child 0/1, so the unit is three parents up.
        tempParent = transform.parent.parent.parent.gameObject;
        // A new pooled effect gets Start twice, once by hand and once from the engine, so the
        // pending end is cancelled first and the timer restarts instead of running twice.
        CancelInvoke();
        Invoke("DestroyTempEffect", 持续时长);
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// Ends the effect. It goes back to the pool, which moves it out of the unit's effect holder,
    /// so the effect checks stop counting it.
    /// </summary>
    protected void DestroyTempEffect()
    {
        CancelInvoke();
        PoolManager.Instance.Pushobj(gameObject);
    }
}

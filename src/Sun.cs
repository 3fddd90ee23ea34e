using UnityEngine;

/// <summary>
/// A pooled sun made by 产生阳光. It goes back to the pool after 5 s.
/// </summary>
public class Sun : MonoBehaviour
{
    /// <summary>
    /// Called by hand after the sun is placed, because a pooled object does not run Start again.
    /// </summary>
    public void Start()
    {
        // A new sun also gets Start from the engine, so the pending return is cancelled first.
        CancelInvoke();
        Invoke("DestroySun", 5f);
    }

    protected void DestroySun()
    {
        CancelInvoke();
        PoolManager.Instance.Pushobj(gameObject);
    }
}

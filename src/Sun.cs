using UnityEngine;

/// <summary>
/// A pooled sun made by 产生阳光. It drifts down 0.5 units from where it appears, then goes back to
/// the pool after 5 s.
/// </summary>
public class Sun : MonoBehaviour
{
    private Vector3 endPos;

    /// <summary>
    /// Called by hand after the sun is placed, because a pooled object does not run Start again.
    /// </summary>
    public void Start()
    {
        // A new sun also gets Start from the engine, so the pending return is cancelled first.
        CancelInvoke();
        Invoke("DestroySun", 5f);
        endPos = transform.position - new Vector3(0, 0.5f, 0);
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, endPos, 0.5f * Time.deltaTime);
    }

    protected void DestroySun()
    {
        CancelInvoke();
        PoolManager.Instance.Pushobj(gameObject);
    }
}

/*
 * Animates a dropped item: Start shifts the landing point sideways at random, sets the sprite
 * sorting order for the "PVZ" mode and for the "Sheep" variant of "全战", and picks a spin
 * direction. Each frame Update moves the item along an arc from its start toward dropSet and turns
 * it 70 degrees per second. After 1.5 seconds DestroyDrop stops pending work and hands the object
 * back to PoolManager.
 */
using UnityEngine;

public class Drop : MonoBehaviour
{
    public float flySpeed = 20;

    public float jumpTime = 40;

    public Vector3 startPos;

    public Vector3 dropSet;

    public int sort;
    private float angle;
    private bool angleTo;
    private float jumpTimer;
    public void Start()
    {
        Invoke("DestroyDrop", 1.5f);
        // Shifts the landing x by up to 2 units either way; y and z stay as set.
        dropSet = new Vector3(dropSet.x + Random.Range(-2f, 2f), dropSet.y, dropSet.z);
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                switch (MenuController.Instance.GameMode2)
                {

                    case "Sheep":
                        transform.GetComponent<SpriteRenderer>().sortingOrder = sort;
                        break;
                }
                break;
            case "PVZ":
                transform.GetComponent<SpriteRenderer>().sortingOrder = sort;
                break;
        }



        angleTo = Random.Range(-1f, 1) > 0;
        startPos = transform.position;
        // Whatever the field initialisers or the inspector held, both values become 10 here.
        flySpeed =10;
        jumpTime =10;
        jumpTimer = 0;
    }
    void Update()
    {
        parabolaFly(startPos, dropSet);
        if (angleTo)
        {
            angle += Time.deltaTime * 70;
        }
        else
        {
            angle -= Time.deltaTime * 70;
        }
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }

    public void parabolaFly(Vector3 startPos, Vector3 endPoint)
    {
        // 抛物线移动
        if (Vector2.Distance(transform.position, endPoint) < 0.5f)
        {
            return;
        }
        // With both values at 10, after 0.5 s jumpTimer is 5, jumpX is 0.5 and the height is 5 ×
        // (1 − 0.5) = 2.5; at jumpTimer 10 the height returns to 0 at the landing point.
        jumpTimer += Time.deltaTime * flySpeed;
        float jumpX = jumpTimer / jumpTime;
        float jumpHeight = jumpTimer - (jumpTimer) * jumpX;
        Vector3 pos0 = Vector3.Lerp(startPos, endPoint, jumpX);
        transform.position = pos0 + jumpHeight * Vector3.up;
    }

    protected void DestroyDrop()
    {
        StopAllCoroutines();
        CancelInvoke();
        PoolManager.Instance.Pushobj(gameObject);
    }
}

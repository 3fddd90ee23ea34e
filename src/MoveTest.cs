using UnityEngine;

public class MoveTest : MonoBehaviour
{
    public float flySpeed = 20f;
    public GameObject jumpFrom;
    public GameObject jumpTo;
    public float jumpTime = 100f;
    private Vector3 posStart;
    private Vector3 posEnd;
    private float jumpTimer;
    // Start is called before the first frame update
    void Start()
    {
        posStart = jumpFrom.transform.position;
        posEnd = jumpTo.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Jump();
    }

    void Jump()
    {
        // Stops within 0.5 units of the end, measured in x and y only.
        if(Vector2.Distance(transform.position,posEnd)< 0.5f)
        {
            return;
        }
        // Speed is scaled by flySpeed. With the defaults of 20 and 100, progress reaches 1 after 5
        // s. It stops at 1, so a long frame lands on the end instead of past it.
        jumpTimer += Time.deltaTime * flySpeed;   //持续时间

        float progress = Mathf.Min(jumpTimer / jumpTime, 1f);  //进度
        // arc = t·(1 − t/T) makes a parabola that is zero at both ends and peaks at T/4 halfway,
        // which is 25 units for T 100.
        float arc = jumpTimer- jumpTimer * progress;

        Vector3 pos = Vector3.Lerp(posStart, posEnd, progress);
        transform.position = pos + arc * Vector3.up;
    }
}

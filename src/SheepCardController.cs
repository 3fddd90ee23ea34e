/*
 * One card on a layered tile-matching board. Each frame it tests whether another collider covers
 * it, which shows the mask and blocks clicks, and it advances a full-circle spin around Center
 * that SheepMapController starts on a reshuffle. Cards are drawn from SheepManager's sheepNumList
 * pool at Start and when each spin ends, and the drawn index n is kept so SheepManager can lower
 * that type's on-board count on a click.
 */
using UnityEngine;

public class SheepCardController : MonoBehaviour
{
    public GameObject img;
    public GameObject mask;

    public bool canClick;

    public Camera cam;

    public SheepCardConf sheep;

    public float width;
    public float hight;

    public float angle;
    public bool turnAround;
    public GameObject center;

    public bool is飞行系;

    public float role_health_current;

    RaycastHit hit;
    LayerMask LM;
    public int n;

    float dis;
    private void Start()
    {
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        center = GameObject.Find("Center");
        GetCard();
        width = 0.9f;
        hight = 0.99f;

        angle = 0;
        role_health_current = 10f;
    }
    private void Update()
    {
        MaskController();
        // Each Rotate call advances by deltaTime * 0.25 * dis degrees, so 400 calls make 100 *
        // deltaTime * dis per frame: with dis 2 and a 0.02 s frame, 4 degrees.
        for(int i = 0; i < 400; i++)
        {
            Rotate();
        }
    }

    private void MaskController()
    {

        if (FourAngle(this.transform.position))
        {
            mask.SetActive(true);
            canClick = false;
        }
        else
        {
            mask.SetActive(false);
            canClick = true;
        }

        // A spinning card is never masked; canClick is still decided by the corner test.
        if (turnAround)
        {
            mask.SetActive(false);
        }

        if (!SheepMapController.Instance.canClick)
        {
            canClick = false;
        }
    }

    private bool FourAngle(Vector3 pos)
    {

        // Corners sit at plus or minus width and hight from the centre; the first line blocked by
        // any collider other than this card's own marks it covered. A line that hits nothing
        // leaves that corner open.
        if (Physics.Linecast(cam.transform.position, pos + new Vector3(width, hight, 0), out hit))
        {
            if (hit.collider != this.GetComponent<Collider>())
            {
                return true;
            }
        }

        if (Physics.Linecast(cam.transform.position, pos + new Vector3(width, (0 - hight), 0), out hit))
        {
            if (hit.collider != this.GetComponent<Collider>())
            {
                return true;
            }
        }

        if (Physics.Linecast(cam.transform.position, pos + new Vector3(0 - width, hight, 0), out hit))
        {
            if (hit.collider != this.GetComponent<Collider>())
            {
                return true;
            }
        }

        if (Physics.Linecast(cam.transform.position, pos + new Vector3(0 - width, 0 - hight, 0), out hit))
        {
            if (hit.collider != this.GetComponent<Collider>())
            {
                return true;
            }
        }

        return false;
    }


    //获得一张卡组中的卡片
    public void GetCard()
    {
        n = Random.Range(0, SheepManager.Instance.sheepList.Count);

        //判定是否有多余的卡可以选
        for (int m = 0; SheepManager.Instance.sheepNumList[n] <= 0 && m < 1000; m++)
        {
            n = Random.Range(0, SheepManager.Instance.sheepList.Count);
        }

        SheepManager.Instance.sheepNumList[n]--;

        sheep = SheepManager.Instance.sheepList[n];
        img.GetComponent<SpriteRenderer>().sprite = SheepManager.Instance.sheepList[n].confImg;
    }

    //翻转
    private void Rotate()
    {
        dis = Vector3.Distance(this.transform.position, center.transform.position);
        // A floor of 2 keeps cards near Center turning at a usable speed.
        if(dis < 2)
        {
            dis = 2;
        }
        if (turnAround)
        {
            img.SetActive(false);
            this.transform.RotateAround(center.transform.position, new Vector3(0, 0, 1f), Time.deltaTime * 0.25F * dis);
            angle += Time.deltaTime * 0.25F * dis;
            if (angle >= 360f)
            {
                img.SetActive(true);
                turnAround = false;
                GetCard();


                SheepMapController.Instance.finishNum++;
                // Rotates back by the overshoot so the card ends where it began, e.g. angle 360.3
                // turns it by -0.3.
                this.transform.RotateAround(center.transform.position, new Vector3(0, 0, 1f), 360 - angle);
                angle = 0f;
            }
        }
    }

    public void StartRotate()
    {
        turnAround = true;
       
    }
}

/*
 * Floating damage number that drifts upward with random sideways jitter and is destroyed after 0.5
 * seconds. While alive it drives its parent unit's MainController: it marks the parent as
 * damageing for the first 0.3 seconds, and each frame it pushes the parent away from 攻击者 when
 * knockback applies. The parent must carry a MainController.
 */
using UnityEngine;

public class DamageWord : MonoBehaviour
{
    public float speed;
    public float time;
    public float 朝向;
    public float 击退力;
    public GameObject 攻击者;
    public float 攻击范围;
    public float 造成伤害;
    public bool 正负;
    public GameObject[] 身体数组;

    float 目标距离;
    Vector3 方向;

    // Start is called before the first frame update
    void Start()
    {
        // A random speed between 1 and 3 scales the drift, and destruction at 0.5 s comes after
        // the 0.3 s flag window closes.
        speed = Random.Range(1f,3f);
        Destroy(gameObject,0.5f);
        time = 0;
    }
    void Update(){
        transform.Translate(new Vector3 (Random.Range(-2f, 2f), 1, 0) * Time.deltaTime * speed);
        time+=Time.deltaTime;
        击退(朝向,击退力);
        // Damage of 0 or 0.1 never sets the flag; from 0.3 s on the flag is cleared every frame
        // until destruction.
        if(time <= 0.3f && 造成伤害 != 0f && 造成伤害 != 0.1f){
            transform.parent.GetComponent<MainController>().damageing = true;
        }
        if(time >= 0.3f){
            transform.parent.GetComponent<MainController>().damageing = false;
        }
    }

    protected void 正常状态(){
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
            mpb.SetColor("_FillColor",Color.white);
            mpb.SetFloat("_FillPhase", 0);
            transform.parent.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(mpb);
    }

    void 击退(float 朝向, float 击退力)
    {   
        计算距离();
        // With range 2 and force 3, the parent is pushed while 攻击者 is nearer than 5 units. A
        // negative force gives MoveTowards a negative step, which pulls the parent toward 攻击者
        // instead.
        if(击退力 != 0.0f && (目标距离 < 攻击范围 + Mathf.Abs(击退力)) && !transform.parent.gameObject.GetComponent<MainController>().role_cant_attack_back)
        {
        
            transform.parent.localPosition = Vector3.MoveTowards(transform.parent.localPosition, transform.parent.localPosition - new Vector3(方向.x, 0.0f, 方向.z), Time.deltaTime * 击退力);
            

        }
    }



    protected void 计算距离()
    {

        if(攻击者)
        {   
            
            目标距离 = Mathf.Sqrt((transform.position-攻击者.transform.position).sqrMagnitude);
            方向 = (攻击者.transform.position - transform.position)/目标距离;
        }
        else
        {
            // With no 攻击者, this distance keeps knockback from ever firing.
            目标距离 = 99999f;
            方向 = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    void OnDestroy(){
    }
}

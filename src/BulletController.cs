/*
 * Moves a bullet each frame toward its target and, on arrival, changes armour or health, or places
 * a pooled effect, on units that carry MainController. It then shows a floating number and returns
 * the bullet to PoolManager. Subclasses call base.Update, which refreshes facing or lane row, and
 * then pick one hit method per frame by MenuController.Instance.GameMode. "全战" bullets home on 目标
 * or fly to a point fixed in Start, while the "PVZ" lane bullets run right along their row until
 * OnTriggerEnter sets TriggerBool and PVZ临时目标. The 击中 flag, set on the first hit, keeps each hit
 * method from applying its effect twice while the 0.5 second hit animation plays.
 */
using UnityEngine;
using DG.Tweening;
using EasyUI.Toast;
using UnityEngine.UI;
using static Define;

/// <summary>
/// Holds the per-shot state that the hit methods read and write. 目标, 攻击者 and the units hit are
/// GameObjects whose MainController is changed, and 伤害 is the prefab spawned for each floating
/// number. role_attack_current is overwritten by most hits with the amount actually dealt.
/// </summary>
public class BulletController : MonoBehaviour
{
    //子弹起始坐标
    public Vector3 子弹发射坐标;
    //攻击力
    public float role_attack_current;
    //速度
    public float speed;
    //击退力
    public float 击退力;
    //爆炸范围
    public float 爆炸范围;
    //影响数组（范围子弹使用）
    public GameObject[] 影响数组;
    //是否击中
    public bool 击中;
    //攻击者
    public GameObject 攻击者;
    //攻击范围
    protected float 攻击范围;
    //友方队名
    public string 友方队名 = null;
    //攻击者朝向
    public float 朝向;
    //子弹坐标偏移
    private Vector3 坐标偏移;
    //临时目标坐标
    public Vector3 临时目标坐标;
    //摄像机坐标（左右判断用）
    public Vector3 摄像机坐标;
    //摄像机中心坐标（左右判断用）
    public Vector3 摄像机中心坐标;
    //动画控制器
    public Animator anim;
    //右边界坐标（全图）
    private Vector3 右边边界坐标;
    //目标
    public GameObject 目标;
    //持续时长（特效使用）
    public float 持续时长;
    //特效预制体（特效使用）
    public GameObject 特效预制体;
    //抛物线总时长
    public float jumpTime;
    //抛物线计时器
    private float jumpTimer;
    //目标数组（范围子弹使用）
    public GameObject[] 目标数组;
    //PVZ模式临时目标使用
    public GameObject PVZ临时目标;
    //自身离中轴距离
    public float 自身离中轴距离;
    //目标离中轴距离
    public float 目标离中轴距离;
    //伤害
    public GameObject 伤害;
    //触发器
    protected bool TriggerBool;
    //标定位置
    public int 所在行;

    /// <summary>
    /// Resets the hit and trigger flags and the arc timer, and records the launch point that
    /// parabolaFly arcs from. The animator is taken from the first child, the same child whose
    /// rotation 面向目标 sets.
    /// </summary>
    public virtual void Start()
    {
        坐标偏移 = new Vector3(0, 1, 0);
        switch (MenuController.Instance.GameMode)
        {
            // Needs 目标 to be set. Its first grandchild, raised by 坐标偏移 (0,1,0), becomes the fixed
            // point that 爆炸子弹击中, 治疗范围子弹击中 and 子弹继续飞 fly to, even if 目标 later moves.
            case "全战":
                //目标坐标
                临时目标坐标 = 目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
                break;

            case "PVZ":
                // PVZ bullets fly right to x = 29 at their own launch height; PVZ普通子弹击中 and
                // PVZ特殊子弹击中 pool the bullet once it gets within 0.5 of this point without a
                // trigger contact.
                右边边界坐标 = new Vector3(29, transform.position.y, 0);
                break;
            default:
                break;
        }
        //子弹发射坐标
        子弹发射坐标 = this.transform.position;
        击中 = false;
        攻击范围 = 2;
        //获取动画
        anim = gameObject.transform.GetChild(0).GetComponent<Animator>();
        击中 = false;
        //触发器
        TriggerBool = false;
        // With jumpTime 30 an arc lasts until jumpTimer reaches 30, which takes 30 / speed
        // seconds, and the height term in parabolaFly peaks at 30 / 4 = 7.5 halfway.
        jumpTime = 30;
        jumpTimer = 0;
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        // In "全战" with GameMode2 "原始", both cameras are looked up by name every frame to turn the
        // sprite toward 临时目标坐标. In "PVZ" the row is recomputed so OnTriggerEnter can compare it
        // with the unit's 所在行.
        switch (MenuController.Instance.GameMode)
        {
            case "全战":
                if (MenuController.Instance.GameMode2 == "原始")
                {
                    摄像机坐标 = GameObject.Find("Main Camera").transform.position;
                    摄像机中心坐标 = GameObject.Find("RoateCamera").transform.position;
                    面向目标(临时目标坐标);
                }
                break;

            case "PVZ":
                获取所在行();
                break;
        }

    }

    /// <summary>
    /// Single-target hit that homes on the current position of 临时目标 each frame and pools the bullet
    /// at once if that unit is already dead. It lands when within 0.5 or after OnTriggerEnter has
    /// set TriggerBool. The effect applies only when a draw in [0,1) falls below the unit's
    /// role_miss_current; otherwise attack and knockback are zeroed so the label reads MISS. A
    /// landed hit drains armour first, then health, clamping role_attack_current to what is left:
    /// attack 30 against 10 armour leaves armour 0 and attack 10, shown as "-10".
    /// </summary>
    protected void 普通子弹击中(GameObject 临时目标)
    {
        Vector3 目标坐标 = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        //攻击目标
        if (临时目标.GetComponent<MainController>().role_health_current <= 0)
        {
            DestroyBullet();
            return;
        }
        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 目标坐标, speed * Time.deltaTime);
        }
        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 目标坐标).sqrMagnitude) < 0.5f || TriggerBool)
        {
            if (!击中)
            {
                //目标闪避
                if (UnityEngine.Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().role_miss_current)
                {
                    if (目标.GetComponent<MainController>().role_health_current > 0 && 临时目标.GetComponent<MainController>().role_armor_current > 0 && 临时目标.GetComponent<MainController>().role_has_armor)
                    {
                        // role_attack_current is overwritten, so later reads on this bullet,
                        // including the label below, see the clamped amount.
                        role_attack_current = Mathf.Min(临时目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                        临时目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                    }
                    else if (目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        role_attack_current = Mathf.Min(临时目标.GetComponent<MainController>().role_health_current, role_attack_current);
                        临时目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                        //判断击杀情况
                        if (攻击者)
                        {
                            攻击者.GetComponent<MainController>().判断击杀(临时目标);
                        }
                    }
                    受伤状态(目标);
                }
                else
                {
                    role_attack_current = 0;
                    击退力 = 0;
                }
                // Setting 击中 stops both the movement above and a second damage pass during the 0.5
                // second hit animation.
                击中 = true;
                子弹伤害文字(临时目标, role_attack_current, 攻击范围, false, 击退力);
                if (anim)
                {
                    anim.SetTrigger("hit");
                    // Invoke delays pooling so the "hit" animation can play; DestroyBullet cancels
                    // this Invoke if the bullet is pooled earlier.
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
    }

    /// <summary>
    /// Area hit that flies to the fixed 临时目标坐标 rather than following a unit, then damages each unit
    /// from 影响数组 whose first grandchild lies within 爆炸范围 of that point. The parameters shadow the
    /// fields of the same names. Each unit gets its own copy of role_attack_current in 伤害值 and its
    /// own hit draw, and an attack of exactly 0.1f skips the damage but still shows a blank label.
    /// Units that fail the draw get the blank 0.1f label in "全战", and no labels appear in "PVZ".
    /// </summary>
    protected void 爆炸子弹击中(GameObject[] 影响数组, float 爆炸范围)
    {
        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 临时目标坐标, speed * Time.deltaTime);
        }

        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 临时目标坐标).sqrMagnitude) < 0.5f)
        {
            if (!击中)
            {
                //寻找爆炸范围内的角色
                子弹找到范围内的角色(临时目标坐标, 影响数组, 爆炸范围);
                //遍历爆炸范围内的角色添加攻击效果（伤害）
                if (目标数组 != null)
                {
                    for (int i = 0; i < 目标数组.Length; i++)
                    {
                        float 伤害值 = role_attack_current;
                        //目标闪避
                        if (UnityEngine.Random.Range(0f, 1f) < 目标数组[i].GetComponent<MainController>().role_miss_current)
                        {
                            if (role_attack_current != 0.1f)
                            {
                                if (目标数组[i].GetComponent<MainController>().role_health_current > 0 && 目标数组[i].GetComponent<MainController>().role_armor_current > 0 && 目标数组[i].GetComponent<MainController>().role_has_armor)
                                {
                                    // Each target's damage is clamped on its own, so a target with
                                    // little armour left does not lower the damage of the others.
                                    伤害值 = Mathf.Min(目标数组[i].GetComponent<MainController>().role_armor_current, 伤害值);
                                    目标数组[i].GetComponent<MainController>().role_armor_current -= 伤害值;
                                }
                                else if (目标数组[i].GetComponent<MainController>().role_health_current > 0)
                                {
                                    伤害值 = Mathf.Min(目标数组[i].GetComponent<MainController>().role_health_current, 伤害值);
                                    目标数组[i].GetComponent<MainController>().role_health_current -= 伤害值;
                                    //判断击杀情况
                                    if (攻击者)
                                    {
                                        攻击者.GetComponent<MainController>().判断击杀(目标数组[i]);
                                    }
                                }
                                受伤状态(目标数组[i]);
                            }
                            switch (MenuController.Instance.GameMode)
                            {
                                case "全战":
                                    子弹伤害文字(目标数组[i], 伤害值, 攻击范围, false, 击退力);
                                    break;
                                case "PVZ":
                                    break;
                            }
                        }
                        else
                        {
                            switch (MenuController.Instance.GameMode)
                            {
                                case "全战":
                                    子弹伤害文字(目标数组[i], 0.1f, 攻击范围, false, 0);
                                    break;
                                case "PVZ":
                                    break;
                            }
                        }
                    }
                }

                // Reached once, on arrival; if 目标数组 was null or empty the bullet still plays its
                // hit animation and is pooled.
                击中 = true;
                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
    }


    /// <summary>
    /// Like 普通子弹击中, but it also pools the bullet when 临时目标 has been destroyed, and on a landed hit
    /// spawns 特效预制体 on the unit for 持续时长 at speed 3. Armour or health is reduced by the full
    /// role_attack_current without clamping, and no floating number or red tint is produced.
    /// </summary>
    protected void 特殊子弹击中(GameObject 临时目标)
    {
        if (!临时目标)
        {
            DestroyBullet();
            return;
        }
        Vector3 目标坐标 = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        //攻击目标
        if (临时目标.GetComponent<MainController>().role_health_current <= 0)
        {
            DestroyBullet();
            return;
        }
        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 目标坐标, speed * Time.deltaTime);
        }
        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 目标坐标).sqrMagnitude) < 0.5f || TriggerBool)
        {
            if (!击中)
            {
                //目标闪避
                if (UnityEngine.Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().role_miss_current)
                {
                    if (目标.GetComponent<MainController>().role_health_current > 0 && 临时目标.GetComponent<MainController>().role_armor_current > 0 && 临时目标.GetComponent<MainController>().role_has_armor)
                    {
                        临时目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                    }
                    else if (目标.GetComponent<MainController>().role_health_current > 0)
                    {
                        临时目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                        //判断击杀情况
                        if (攻击者)
                        {
                            攻击者.GetComponent<MainController>().判断击杀(临时目标);
                        }
                    }
                    //生成特效
                    生成特效(临时目标, 持续时长, 特效预制体, 3);
                }
                else
                {
                    role_attack_current = 0;
                    击退力 = 0;
                }

                击中 = true;
                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
    }

    /// <summary>
    /// Heal with no hit draw: when 目标 is alive, 临时目标 regains its missing health up to
    /// role_attack_current, so with 100 maximum, 70 current and 50 heal it ends at 100. The label
    /// shows role_attack_current ("+50" here), not the 30 restored, and is skipped when that value
    /// is 0 or less.
    /// </summary>
    protected void 治疗子弹击中(GameObject 临时目标)
    {
        Vector3 目标坐标 = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        //攻击目标
        if (临时目标.GetComponent<MainController>().role_health_current <= 0)
        {
            DestroyBullet();
            return;
        }
        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 目标坐标, speed * Time.deltaTime);
        }
        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 目标坐标).sqrMagnitude) < 0.5f || TriggerBool)
        {
            if (!击中)
            {
                if (目标.GetComponent<MainController>().role_health_current > 0)
                {
                    //补足生命
                    float role_heal_current = 临时目标.GetComponent<MainController>().role_health_init - 临时目标.GetComponent<MainController>().role_health_current;
                    临时目标.GetComponent<MainController>().role_health_current += Mathf.Min(role_heal_current, role_attack_current);
                }

                击中 = true;

                if (role_attack_current > 0)
                {
                    子弹伤害文字(临时目标, role_attack_current, 攻击范围, true, 击退力);
                }
                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }

    }

    /// <summary>
    /// Area heal that flies to 临时目标坐标 and on arrival restores missing health to each living unit
    /// from 影响数组 within 爆炸范围, capped per unit at role_attack_current. An attack of exactly 0.1f
    /// heals nothing. Every unit in range, healed or not, gets a label of role_attack_current in
    /// "全战".
    /// </summary>
    protected void 治疗范围子弹击中(GameObject[] 影响数组, float 爆炸范围)
    {

        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 临时目标坐标, speed * Time.deltaTime);
        }

        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 临时目标坐标).sqrMagnitude) < 0.5f)
        {
            if (!击中)
            {
                //寻找治疗范围内的角色
                子弹找到范围内的角色(临时目标坐标, 影响数组, 爆炸范围);
                //遍历治疗范围内的角色添加治疗效果
                if (目标数组 != null)
                {
                    for (int i = 0; i < 目标数组.Length; i++)
                    {
                        if (role_attack_current != 0.1f)
                        {
                            // A unit with role_has_armor is skipped while its armour lasts.
                            if (!(目标数组[i].GetComponent<MainController>().role_health_current > 0 && 目标数组[i].GetComponent<MainController>().role_armor_current > 0 && 目标数组[i].GetComponent<MainController>().role_has_armor))
                            {
                                if (目标数组[i].GetComponent<MainController>().role_health_current > 0)
                                {
                                    //补足生命
                                    float role_heal_current = 目标数组[i].GetComponent<MainController>().role_health_init - 目标数组[i].GetComponent<MainController>().role_health_current;
                                    目标数组[i].GetComponent<MainController>().role_health_current += Mathf.Min(role_heal_current, role_attack_current);
                                }
                            }
                        }
                        switch (MenuController.Instance.GameMode)
                        {
                            case "全战":
                                子弹伤害文字(目标数组[i], role_attack_current, 攻击范围, true, 击退力);
                                break;
                            case "PVZ":
                                break;
                        }
                    }
                }

                击中 = true;
                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
    }

    //抛物线攻击
    public void parabolaFly(Vector3 startPos, GameObject endPoint)
    {
        //位移计时器
        jumpTimer += Time.deltaTime * speed;
        // fs is the fraction of the flight done, and height = jumpTimer·(1 − fs) is a parabola
        // that is 0 at both ends. With speed 10 and jumpTime 30, after 1.5 s jumpTimer is 15 and
        // fs is 0.5, so the bullet sits 7.5 above the halfway point of the straight line. The line
        // ends at endPoint's own position, not at the raised aim point that the hit methods test
        // against.
        float fs = jumpTimer / jumpTime;
        float height = jumpTimer - jumpTimer * fs;
        Vector3 linePos = Vector3.Lerp(startPos, endPoint.transform.position, fs);
        transform.position = linePos + height * Vector3.up;
    }

    /// <summary>
    /// Arc version of 普通子弹击中: the flight comes from parabolaFly starting at 子弹发射坐标, while arrival
    /// is still tested each frame against the unit's raised first grandchild. The armour and health
    /// branches depend only on 临时目标's own values, and the damage is clamped to the remaining
    /// armour, else to the remaining health.
    /// </summary>
    public void 抛物线子弹击中(GameObject 临时目标)
    {
        //攻击目标
        Vector3 目标坐标 = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        if (临时目标.GetComponent<MainController>().role_health_current <= 0)
        {
            DestroyBullet();
            return;
        }
        if (!击中)
        {
            parabolaFly(子弹发射坐标, 临时目标);
        }
        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 目标坐标).sqrMagnitude) < 0.5f || TriggerBool)
        {
            if (!击中)
            {
                //目标闪避
                if (UnityEngine.Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().role_miss_current)
                {
                    if (临时目标.GetComponent<MainController>().role_armor_current > 0 && 临时目标.GetComponent<MainController>().role_has_armor)
                    {
                        role_attack_current = Mathf.Min(临时目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                        临时目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                    }
                    else
                    {
                        role_attack_current = Mathf.Min(临时目标.GetComponent<MainController>().role_health_current, role_attack_current);
                        临时目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                        //判断击杀情况
                        if (攻击者)
                        {
                            攻击者.GetComponent<MainController>().判断击杀(临时目标);
                        }
                    }
                    受伤状态(目标);
                }
                else
                {
                    role_attack_current = 0;
                    击退力 = 0;
                }
                击中 = true;
                子弹伤害文字(临时目标, role_attack_current, 攻击范围, false, 击退力);
                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
    }

    /// <summary>
    /// Same as 抛物线子弹击中, with a pooled 特效预制体 placed on the unit for 持续时长 at speed 3 when the hit
    /// lands.
    /// </summary>
    public void 特殊抛物线子弹击中(GameObject 临时目标)
    {
        Vector3 目标坐标 = 临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
        //攻击目标
        if (临时目标.GetComponent<MainController>().role_health_current <= 0)
        {
            DestroyBullet();
            return;
        }
        if (!击中)
        {
            parabolaFly(子弹发射坐标, 临时目标);
        }

        //如果子弹快接近目标
        if (Mathf.Sqrt((transform.position - 目标坐标).sqrMagnitude) < 0.5f || TriggerBool)
        {
            if (!击中)
            {
                //目标闪避
                if (UnityEngine.Random.Range(0f, 1f) < 临时目标.GetComponent<MainController>().role_miss_current)
                {
                    if (临时目标.GetComponent<MainController>().role_armor_current > 0 && 临时目标.GetComponent<MainController>().role_has_armor)
                    {
                        role_attack_current = Mathf.Min(临时目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                        临时目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                    }
                    else
                    {
                        role_attack_current = Mathf.Min(临时目标.GetComponent<MainController>().role_health_current, role_attack_current);
                        临时目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                        //判断击杀情况
                        if (攻击者)
                        {
                            攻击者.GetComponent<MainController>().判断击杀(临时目标);
                        }
                    }
                    受伤状态(目标);
                    //生成特效
                    生成特效(临时目标, 持续时长, 特效预制体, 3);
                }
                else
                {
                    role_attack_current = 0;
                    击退力 = 0;
                }
                击中 = true;
                子弹伤害文字(临时目标, role_attack_current, 攻击范围, false, 击退力);
                if (anim)
                {
                    anim.SetTrigger("hit");
                    Invoke("DestroyBullet", 0.5f);
                }
                else
                {
                    DestroyBullet();
                }
            }
        }
    }

    //子弹继续飞
    public void 子弹继续飞()
    {
        // Straight flight to the fixed 临时目标坐标 with no damage, pooling the bullet within 0.5 of
        // that point.
        transform.position = Vector3.MoveTowards(this.transform.position, 临时目标坐标, speed * Time.deltaTime);
        if (Vector3.Distance(临时目标坐标, this.transform.position) < 0.5f)
        {
            DestroyBullet();
        }
    }

    /// <summary>
    /// Lane hit for "PVZ": the bullet runs toward 右边边界坐标 until OnTriggerEnter supplies PVZ临时目标. A
    /// living target then takes the hit draw and the clamped armour-then-health damage, as in
    /// 抛物线子弹击中. Without a trigger contact the bullet is pooled within 0.5 of the boundary.
    /// </summary>
    protected void PVZ普通子弹击中()
    {
        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 右边边界坐标, speed * Time.deltaTime);
        }
        float distance = Mathf.Sqrt((this.transform.position - 右边边界坐标).sqrMagnitude);

        //进入触发器时
        if (TriggerBool && PVZ临时目标)
        {
            Vector3 目标坐标 = PVZ临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
            if (!击中)
            {
                if (PVZ临时目标 && PVZ临时目标.GetComponent<MainController>().role_health_current > 0)
                {
                    //目标闪避
                    if (UnityEngine.Random.Range(0f, 1f) < PVZ临时目标.GetComponent<MainController>().role_miss_current)
                    {
                        if (PVZ临时目标.GetComponent<MainController>().role_armor_current > 0 && PVZ临时目标.GetComponent<MainController>().role_has_armor)
                        {
                            role_attack_current = Mathf.Min(PVZ临时目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                            PVZ临时目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                        }
                        else
                        {
                            role_attack_current = Mathf.Min(PVZ临时目标.GetComponent<MainController>().role_health_current, role_attack_current);
                            PVZ临时目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                            //判断击杀情况
                            if (攻击者)
                            {
                                攻击者.GetComponent<MainController>().判断击杀(PVZ临时目标);
                            }
                        }
                    }
                    else
                    {
                        role_attack_current = 0;
                        击退力 = 0;
                    }

                    击中 = true;

                    // The label gets the 0.1f value, so the number stays blank, while 击退力, zeroed
                    // on a miss, still goes to the DamageWord.
                    子弹伤害文字(PVZ临时目标, 0.1f, 攻击范围, false, 击退力);

                    // This returns the bullet to the pool after the hit animation, or at once
                    // without an animator.
                    if (anim)
                    {
                        anim.SetTrigger("hit");
                        Invoke("DestroyBullet", 0.5f);
                    }
                    else
                    {
                        DestroyBullet();
                    }
                }
            }
        }//进入触发器结束
        else if (distance < 0.5f)
        {
            DestroyBullet();
        }
    }

    /// <summary>
    /// Same lane flight and damage as PVZ普通子弹击中, but a landed or missed hit spawns the pooled 特效预制体
    /// on the unit for 持续时长 at speed 3 instead of a label.
    /// </summary>
    protected void PVZ特殊子弹击中()
    {
        if (!击中)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, 右边边界坐标, speed * Time.deltaTime);
        }
        float distance = Mathf.Sqrt((this.transform.position - 右边边界坐标).sqrMagnitude);

        //进入触发器时
        if (TriggerBool && PVZ临时目标)
        {
            Vector3 目标坐标 = PVZ临时目标.transform.GetChild(0).GetChild(0).position + 坐标偏移;
            if (!击中)
            {
                if (PVZ临时目标 && PVZ临时目标.GetComponent<MainController>().role_health_current > 0)
                {
                    //目标闪避
                    if (UnityEngine.Random.Range(0f, 1f) < PVZ临时目标.GetComponent<MainController>().role_miss_current)
                    {
                        if (PVZ临时目标.GetComponent<MainController>().role_armor_current > 0 && PVZ临时目标.GetComponent<MainController>().role_has_armor)
                        {
                            role_attack_current = Mathf.Min(PVZ临时目标.GetComponent<MainController>().role_armor_current, role_attack_current);
                            PVZ临时目标.GetComponent<MainController>().role_armor_current -= role_attack_current;
                        }
                        else
                        {
                            role_attack_current = Mathf.Min(PVZ临时目标.GetComponent<MainController>().role_health_current, role_attack_current);
                            PVZ临时目标.GetComponent<MainController>().role_health_current -= role_attack_current;
                            //判断击杀情况
                            if (攻击者)
                            {
                                攻击者.GetComponent<MainController>().判断击杀(PVZ临时目标);
                            }
                        }
                    }
                    else
                    {
                        role_attack_current = 0;
                        击退力 = 0;
                    }

                    击中 = true;
                    //生成特效
                    生成特效(PVZ临时目标, 持续时长, 特效预制体, 3);

                    if (anim)
                    {
                        anim.SetTrigger("hit");
                        Invoke("DestroyBullet", 0.5f);
                    }
                    else
                    {
                        DestroyBullet();
                    }
                }
            }
        }//进入触发器结束
        else if (distance < 0.5f)
        {
            DestroyBullet();
        }
    }

    //面向目标朝向
    protected void 面向目标(Vector3 目标坐标)
    {
        // Sets the sprite child's yaw to 0 and 朝向 to 1 when 判断人物左右 returns true, else to -180 and
        // -1; 朝向 is later copied to each DamageWord.
        if (判断人物左右(目标坐标))
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
            朝向 = 1;
        }
        else
        {
            transform.GetChild(0).transform.localEulerAngles = new Vector3(0, -180f, 0);
            朝向 = -1;
        }
    }
    //判断目标的位置(左 or 右)
    private bool 判断人物左右(Vector3 目标坐标)
    {
        // Treats the horizontal offset from RoateCamera to Main Camera as the slope k = 斜率B / 斜率A
        // of a line z = k·x through the world origin. It then compares the signed distances (k·x −
        // z) / √(k² + 1) of the bullet and of the target from that line. A zero component is
        // replaced by -0.1 so the division stays finite.
        float 斜率A = 摄像机坐标.x - 摄像机中心坐标.x;
        if (斜率A == 0) { 斜率A = -0.1f; }
        float 斜率B = 摄像机坐标.z - 摄像机中心坐标.z;
        if (斜率B == 0) { 斜率B = -0.1f; }
        // Example: a camera at z = -10 straight behind a centre at z = 0 gives 斜率A -0.1 and k =
        // 100; a bullet at x 0, z 0 lies at 0 and a target at x 1, z 0 at about 1.0.
        自身离中轴距离 = ((斜率B / 斜率A * transform.position.x - transform.position.z) / Mathf.Sqrt(斜率B * 斜率B / (斜率A * 斜率A) + 1));
        目标离中轴距离 = ((斜率B / 斜率A * 目标坐标.x - 目标坐标.z) / Mathf.Sqrt(斜率B * 斜率B / (斜率A * 斜率A) + 1));
        // For 斜率A ≤ 0 the result is true when the bullet's distance is not greater than the
        // target's, as in the example above; for 斜率A > 0 it is true only when the bullet's
        // distance is greater.
        if (斜率A <= 0)
        {
            if (自身离中轴距离 <= 目标离中轴距离)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (自身离中轴距离 <= 目标离中轴距离)
            {
                return false;
            }
        }
        return true;
    }

    //子弹伤害文字
    protected void 子弹伤害文字(GameObject 目标, float 造成伤害, float 攻击范围, bool 正负, float 击退力)
    {
        // Spawns the 伤害 prefab as a child of the unit at its first grandchild, jittered up to 0.1
        // on x. The value picks the text: 0 shows "MISS", exactly 0.1f shows a blank, and anything
        // else is rounded by "f0" (12.6 becomes "13"), with "+" in green for heals or "-" for
        // damage.
        GameObject 复制数字 = Instantiate(伤害,
                    目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), 0, 0),
                    目标.transform.rotation, 目标.transform);
        if (造成伤害 != 0 && 造成伤害 != 0.1f)
        {
            if (正负)
            {
                复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "+" + 造成伤害.ToString("f0");
                复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.green;
            }
            else
            {
                复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "-" + 造成伤害.ToString("f0");
                // Damage is coloured by the shooter's team, and only "红队" or "蓝队" also call 伤害反馈
                // on the unit; any other 友方队名 keeps the prefab's colour and gives no feedback.
                if (友方队名 == "红队")
                {
                    复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.red;
                    目标.GetComponent<MainController>().伤害反馈(攻击者, 造成伤害);
                }
                else if (友方队名 == "蓝队")
                {
                    复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.blue;
                    目标.GetComponent<MainController>().伤害反馈(攻击者, 造成伤害);
                }
            }
        }
        else if (造成伤害 == 0)
        {
            复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "MISS";
            复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
        }
        else if (造成伤害 == 0.1f)
        {
            复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = " ";
            复制数字.transform.GetChild(0).GetChild(0).GetComponent<Text>().color = Color.white;
        }
        // The DamageWord takes the bullet's facing, knockback and attacker, and the range that
        // callers pass as the 2 set in Start.
        复制数字.GetComponent<DamageWord>().朝向 = 朝向;
        复制数字.GetComponent<DamageWord>().击退力 = 击退力;
        复制数字.GetComponent<DamageWord>().攻击者 = 攻击者;
        复制数字.GetComponent<DamageWord>().攻击范围 = 攻击范围;
    }

    protected void 生成特效(GameObject 当前目标, float 持续时长, GameObject 临时特效预制体, float speed)
    {
        // Takes an effect object from PoolManager, parents it to the unit's second grandchild and
        // places it at the first grandchild, jittered up to 0.5 on x. TempEffect.Start is called
        // directly after its fields are set, so the new 持续时长, creator and speed are in place when
        // Start runs. The speed parameter shadows the bullet's own speed field.
        GameObject 临时对象 = PoolManager.Instance.GetObj(临时特效预制体);
        临时对象.transform.SetParent(当前目标.transform.GetChild(0).GetChild(1));
        临时对象.transform.position = 当前目标.transform.GetChild(0).GetChild(0).position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0, 0);
        临时对象.GetComponent<TempEffect>().特效名称 = 临时特效预制体.name;
        临时对象.GetComponent<TempEffect>().持续时长 = 持续时长;
        临时对象.GetComponent<TempEffect>().创建者 = 攻击者;
        临时对象.GetComponent<TempEffect>().speed = speed;
        临时对象.name = 临时特效预制体.name;
        临时对象.GetComponent<TempEffect>().Start();
    }

    //子弹找到范围内的角色(临时目标坐标, 影响数组, 爆炸范围)
    protected void 子弹找到范围内的角色(Vector3 临时目标坐标, GameObject[] 影响数组, float 爆炸范围)
    {
        //形成伤害目标数组
        if (影响数组.Length != 0)
        {
            // Builds 目标数组 from the non-null entries of 影响数组 whose first grandchild lies strictly
            // within 爆炸范围 of the given point, comparing squared lengths to avoid a square root.
            // The array grows by one per match through Array.Resize. An empty 影响数组 leaves 目标数组
            // null, while no matches leave it empty.
            目标数组 = new GameObject[0];
            int 临时数组下标 = 0;
            for (int i = 0; i < 影响数组.Length; i++)
            {
                if (影响数组[i])
                {
                    if ((临时目标坐标 - 影响数组[i].transform.GetChild(0).GetChild(0).position).sqrMagnitude < 爆炸范围 * 爆炸范围)
                    {
                        System.Array.Resize(ref 目标数组, 目标数组.Length + 1);
                        目标数组[临时数组下标] = 影响数组[i];
                        临时数组下标++;
                    }
                }
            }
        }
        else
        {
            目标数组 = null;
        }
    }

    //受伤状态
    protected void 受伤状态(GameObject 目标)
    {
        // A MaterialPropertyBlock overrides "_FillColor" and "_FillPhase" on this renderer only,
        // without creating a material copy; nothing in this class clears the tint.
        MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
        materialPropertyBlock.SetColor("_FillColor", Color.red);
        materialPropertyBlock.SetFloat("_FillPhase", 0.5f);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(materialPropertyBlock);
    }

    //冰冻状态
    protected void 冰冻状态(GameObject 目标)
    {
        // Same per-renderer override as 受伤状态, but with blue as the fill colour.
        MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
        materialPropertyBlock.SetColor("_FillColor", Color.blue);
        materialPropertyBlock.SetFloat("_FillPhase", 0.5f);
        目标.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().SetPropertyBlock(materialPropertyBlock);
    }

    //获取所在行
    private void 获取所在行()
    {
        // Maps the bullet's y onto rows 0 to 4 by the heights of GridRow[0] to GridRow[5]. Each
        // row includes its lower edge, and the top row also its upper edge. Outside that span 所在行
        // keeps its previous value.
        if (GridManager.instance.GridRow[0].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[1].transform.position.y)
        {
            所在行 = 0;
        }
        else if (GridManager.instance.GridRow[1].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[2].transform.position.y)
        {
            所在行 = 1;
        }
        else if (GridManager.instance.GridRow[2].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[3].transform.position.y)
        {
            所在行 = 2;
        }
        else if (GridManager.instance.GridRow[3].transform.position.y <= transform.position.y && transform.position.y < GridManager.instance.GridRow[4].transform.position.y)
        {
            所在行 = 3;
        }
        else if (GridManager.instance.GridRow[4].transform.position.y <= transform.position.y && transform.position.y <= GridManager.instance.GridRow[5].transform.position.y)
        {
            所在行 = 4;
        }
    }

    //Destroy功能替代
    public void DestroyBullet()
    {
        // Returns the bullet to PoolManager instead of destroying it. Cancelling coroutines and
        // pending Invokes stops a delayed DestroyBullet from pushing the same object again after
        // reuse. Update(0) evaluates the animator once with no elapsed time before the object is
        // handed back.
        if (!gameObject)
        {
            return;
        }
        StopAllCoroutines();
        CancelInvoke();
        if (anim)
        {
            anim.Update(0);
        }
        PoolManager.Instance.Pushobj(this.gameObject);
    }

    //触发器的使用
    private void OnTriggerEnter(Collider other)
    {
        // Any unit that is not on the shooter's team, not a shield, alive and in the same row
        // becomes the lane target. In the full battle only the shot's own target counts.
        if (other.tag != 友方队名
            && other.tag != "盾"
            && (MenuController.Instance.GameMode == "PVZ" || other.gameObject == 目标)
            && other.GetComponent<MainController>().所在行 == 所在行
            && other.GetComponent<MainController>().role_health_current > 0)
        {
            // TriggerBool lets the single-target hit methods land regardless of distance, and
            // PVZ临时目标 is the unit the lane methods damage; in "全战" it can only be 目标 itself.
            TriggerBool = true;
            PVZ临时目标 = other.gameObject;
        }
        // A shield whose great-grandparent is not tagged with the shooter's team absorbs the
        // bullet: the attack is zeroed and the bullet is pooled at once, even if the same contact
        // already set a target above.
        if (other.tag == "盾" && other.transform.parent.parent.parent.tag != 友方队名)
        {
            role_attack_current = 0;
            DestroyBullet();
        }
    }
}

/*
 * Links a BiliBili live room, chosen by RoomID, to the AllStar scene. While the ConnectBili toggle
 * is on, each chat message is logged and its text is looked up as a prefab name through
 * AllStarGameManager. After the game has started, a matching message spawns that unit on the blue
 * side. The single connection lives in req and is dropped on Start, when the toggle is turned off,
 * and on quit.
 */
using Cysharp.Threading.Tasks;
using Liluo.BiliBiliLive;
using UnityEngine;
using UnityEngine.UI;

public class OnlineBili : MonoBehaviour
{
    public static OnlineBili Instance;

    public Image img;

    [Header("房间号")]
    public int RoomID;

    private IBiliBiliLiveRequest req;

 

    private void Awake()
    {
        Instance = this;
      
    }

    private void Start()
    {
        // No connection exists until the toggle asks for one.
        CloseConnect();
    }

   
    /// <summary>
    /// 获取弹幕
    /// </summary>
    /// <param name="data"></param>
    public async void GetDanmu(BiliBiliLiveDanmuData data)
    {
        Debug.Log(string.Format("<color=#60B8E0>弹幕</color> 用户名: {0}, 内容: {1}, 舰队等级: {2}", data.username, data.content, data.guardLevel));
            
        // The whole message must equal a prefab name exactly; any other text spawns nothing.
        PlaceRole(data.content);
    }
    
    private void OnApplicationQuit()
    {
        if (req != null)
        {
            req.DisConnect();
            req = null;
        }
    }
    
    public void SetConnect()
    {
        // The ConnectBili toggle is found by name, so it must be active whenever this runs.
        if (GameObject.Find("ConnectBili").gameObject.GetComponent<Toggle>().isOn)
        {
            InitConnect();
        }
        else
        {
            CloseConnect();
        }
           
    }
    public async void InitConnect()
    {
        if (req != null)
        {
            req.DisConnect();
        }
        req = null;
        // Awaiting lets another switch happen in between: a connection made meanwhile is let go,
        // and so is this one once the toggle is off.
        IBiliBiliLiveRequest 新连接 = await BiliBiliLive.Connect(RoomID);
        if (req != null)
        {
            req.DisConnect();
        }
        req = 新连接;

        // Only the connection kept in req gets the chat handler.
        req.OnDanmuCallBack += GetDanmu;
        if (!GameObject.Find("ConnectBili").gameObject.GetComponent<Toggle>().isOn)
        {
            CloseConnect();
        }
    }

    public void CloseConnect()
    {
        if (req != null)
        {
            req.DisConnect();
        }
        req = null;
    }

    private void PlaceRole(string roleName)
    {
        // Chat units always appear at x = 10, the blue side, and their price is added to the blue
        // total.
        Vector3 posB = new Vector3(10, 0, 0);
        GameObject curPrefab = AllStarGameManager.Instance.RolePrefabList(roleName);
        if (curPrefab != null)
        {
            // Messages sent before the start are dropped, and no head-count or price limit is
            // checked here, unlike taps in AllStarGameManager.
            if (MenuController.Instance.StartGameBool)
            {
                AllStarGameManager.Instance.蓝队价格 = AllStarGameManager.Instance.蓝队价格 + curPrefab.GetComponent<MainController>().role.价格;
                GameObject 克隆 = Instantiate(curPrefab, posB, new Quaternion(0, 0, 0, 0), AllStarGameManager.Instance.Role.transform);
                克隆.name = curPrefab.name;
            }
        }
    }

}

/*
 * Scene singleton that loads GameConf and AudioConf from Resources in Start, so both properties
 * stay null until Start has run.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public GameConf GameConf { get; private set; }

    public AudioConf AudioConf { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()//加载资源配置文件
    {
        GameConf = Resources.Load<GameConf>("GameConf/GameConf");
        AudioConf = Resources.Load<AudioConf>("GameConf/AudioConf");
    }
}

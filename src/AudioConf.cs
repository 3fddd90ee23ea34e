/*
 * Asset grouping the Sun and EFAudio prefabs with audio clips, several as lists of clips.
 * GameManager loads it from the Resources path GameConf/AudioConf.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Conf/AudioConf", menuName = "Conf/AudioConf")]
public class AudioConf : ScriptableObject
{
    [Header("阳光")]
    [Tooltip("阳光")]
    public GameObject Sun;
    [Header("音效")]
    public GameObject EFAudio;

    public List<AudioClip> 击中;
    public AudioClip 发射豌豆子弹;
    public AudioClip 收集阳光;
    public AudioClip 挖植物;
    public List<AudioClip> 爆炸;
    public List<AudioClip> 放植物;
    public List<AudioClip> 僵尸吃;
    public List<AudioClip> 僵尸呻吟;
    public AudioClip 警觉发现;
    public AudioClip 点击铲子;
    public AudioClip 从土地里升起;
}

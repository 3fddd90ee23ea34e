using UnityEngine;

/// <summary>
/// Plays sound effects through copies of the effect-audio prefab (AudioConf.EFAudio).
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Plays the clip once on a new copy of AudioConf.EFAudio, which is removed when the clip is
    /// over.
    /// </summary>
    public void PlayEFAudio(AudioClip clip)
    {
        GameObject audioObj = Instantiate(GameManager.Instance.AudioConf.EFAudio, transform);
        AudioSource audioSource = audioObj.GetComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.Play();
        Destroy(audioObj, clip.length);
    }
}

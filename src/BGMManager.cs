/*
 * Keeps one clip per stage situation and plays it on the single AudioSource. Every public Play
 * method goes through Play, which swaps the clip and restarts playback, so only one track sounds
 * at a time. Callers reach it through GetInstance.
 */
using UnityEngine;

/// <summary>
/// Plays the stage music on the AudioSource of the object named "[BGM Manager]".
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class BGMManager : MonoBehaviour
{
    public AudioClip _normalBGM;
    public AudioClip _godModeBGM;
    public AudioClip _criticalBGM;
    public AudioClip _successBGM;
    public AudioClip _failedBGM;
    public AudioClip _hiddenStageBGM;

    public static BGMManager GetInstance()
    {
        // The object is looked up by name on every call; nothing is cached.
        return GameObject.Find("[BGM Manager]").GetComponent<BGMManager>();
    }

    public void PlayNormalBGM()
    {
        Play(_normalBGM);
    }

    public void PlayGodModeBGM()
    {
        Play(_godModeBGM);
    }

    public void PlayCriticalBGM()
    {
        Play(_criticalBGM);
    }

    public void PlaySuccessBGM()
    {
        Play(_successBGM);
    }

    public void PlayFailedBGM()
    {
        Play(_failedBGM);
    }

    public void PlayHiddenStageBGM()
    {
        Play(_hiddenStageBGM);
    }

    private void Play(AudioClip track)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = track;
        source.Play();
    }
}

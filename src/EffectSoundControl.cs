using UnityEngine;

/// <summary>
/// Plays the effect sounds on its AudioSource while the saved effect sound switch is on.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class EffectSoundControl : MonoBehaviour
{
    private const string ObjectName = "[Effect Sound Control]";

    public AudioClip _coinSound;
    public AudioClip _toiletPaperGetSound;

    /// <summary>
    /// The one on the scene's object named "[Effect Sound Control]", made when the scene has none.
    /// </summary>
    public static EffectSoundControl GetInstance()
    {
        GameObject soundObject = GameObject.Find(ObjectName);
        if (soundObject == null)
        {
            soundObject = new GameObject(ObjectName);
            soundObject.AddComponent<AudioSource>();
            return soundObject.AddComponent<EffectSoundControl>();
        }
        return soundObject.GetComponent<EffectSoundControl>();
    }

    public void PlayOneShot(SoundType soundType)
    {
        // A stored 0, or no stored value, means sound on, as SoundClick saves it.
        if (PlayerPrefs.GetInt("EffectSound_ONOFF") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(soundType == SoundType.Coin ? _coinSound : _toiletPaperGetSound);
        }
    }
}

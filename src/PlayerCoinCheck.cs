/*
 * Plays the coin sound once whenever this object's trigger is entered by a collider tagged "Coin";
 * other tags are ignored.
 */
using UnityEngine;

public class PlayerCoinCheck : MonoBehaviour {
    private EffectSoundControl _soundControl;

    // Use this for initialization
    void Start () {
        _soundControl = EffectSoundControl.GetInstance();
    }

    void OnTriggerEnter(Collider col) 
    {
        if (col.tag == "Coin")
        {
            _soundControl.PlayOneShot(SoundType.Coin);
        }
    }
}

/*
 * Toggles effect sound on click and mirrors the choice into the saved EffectSound_ONOFF value and
 * the visibility of _target.
 */
using UnityEngine;

public class SoundClick : MonoBehaviour
{
		
		public GameObject _target;
		/// <summary>
		/// Static, so every SoundClick shares one setting; a saved 0 means on, and _target is shown
		/// only while sound is off.
		/// </summary>
		public static bool Sound = true;
				// Use this for initialization
				void Start ()
		{
				
				if (PlayerPrefs.GetInt ("EffectSound_ONOFF") == 0) {
						Sound = true;
				} else {
						Sound = false;
				}
		
		}
		
				// Update is called once per frame
				void Update ()
		{
				if (Sound) {
						if (_target.active) {
								PlayerPrefs.SetInt ("EffectSound_ONOFF", 0);
								_target.active = false;
						}
						
				} else {
						if (!_target.active) {
								PlayerPrefs.SetInt ("EffectSound_ONOFF", 1);
								_target.active = true;
						}
		}
	}

		private void OnClick ()
	{
		Sound = !Sound;
	
	}
}

using UnityEngine;

/// <summary>
/// Toggles the music, the twin of SoundClick. While music is off, _target is active.
/// </summary>
public class BGMClick : MonoBehaviour
{
		public GameObject _target;
		/// <summary>
		/// Static, so every instance and scene shares one music flag; PlayerMove sets it too.
		/// </summary>
		public static bool BGM = true;

		void Start ()
		{
				// A stored 0, or no stored value, means music on.
				BGM = PlayerPrefs.GetInt ("BGM_ONOFF") == 0;
		}

		void Update ()
		{
				// The pref is written only when _target disagrees with BGM, once per toggle.
				if (BGM) {
						if (_target.active) {
								PlayerPrefs.SetInt ("BGM_ONOFF", 0);
								_target.active = false;
						}
				} else {
						if (!_target.active) {
								PlayerPrefs.SetInt ("BGM_ONOFF", 1);
								_target.active = true;
						}
				}
		}

		private void OnClick ()
		{
				BGM = !BGM;
		}
}

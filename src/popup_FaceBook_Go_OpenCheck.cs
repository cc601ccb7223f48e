/*
 * Shows the popup on Start while the saved FirstFaceBookClick value is 0, which is also what
 * GetInt returns for a missing key.
 */
using UnityEngine;

public class popup_FaceBook_Go_OpenCheck : MonoBehaviour
{
		
		public GameObject _popup_facebook_go;
		// Use this for initialization
		void Start ()
		{
				if (PlayerPrefs.GetInt ("FirstFaceBookClick") == 0) {
						_popup_facebook_go.gameObject.SetActiveRecursively (true);
				}
		}
		
}

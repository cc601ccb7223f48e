/*
 * Button that opens the page in _fbUrl, which can be set in the inspector, when clicked.
 */
using UnityEngine;

public class popup_FaceBook_Go : MonoBehaviour
{
		public GameObject _popup_FaceBook_Go;
		public string _fbUrl = "http://www.facebook.com/examplegamestudio";
		// Use this for initialization
		void Start ()
		{
		}
		
		private void OnClick ()
		{
				Application.OpenURL (_fbUrl);
		}
}

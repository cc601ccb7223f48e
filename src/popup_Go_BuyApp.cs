/*
 * Button that opens the page in _appUrl when clicked.
 */
using UnityEngine;

public class popup_Go_BuyApp : MonoBehaviour
{
	
	public string _appUrl = "http://www.facebook.com/examplegamestudio";
	// Use this for initialization
	void Start ()
	{ 
				
	}
		

	private void OnClick ()
	{
				
				Application.OpenURL (_appUrl);
	}
}

/*
 * Store popup button: on press it saves FirstPlayStore as 1, grants the Santa skin, hides its
 * parent popup and opens _fbUrl.
 */
using UnityEngine;

public class popup_PlayStore_Go : MonoBehaviour
{
	
	public string _fbUrl = "https://play.google.com/store/apps/details?id=com.example.game";
	// Use this for initialization
	void Start ()
	{
	}
	
	private void OnPress ()
	{
		int firstPlayStore = 0;
		firstPlayStore++;
		PlayerPrefs.SetInt ("FirstPlayStore", firstPlayStore);
		
		GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.Instance.SetHaveSanta(true);
		
		transform.parent.gameObject.SetActiveRecursively (false);
		Application.OpenURL (_fbUrl);
	}
}

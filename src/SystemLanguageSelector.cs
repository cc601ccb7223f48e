/*
 * On Awake picks Korean when the device language is Korean and English otherwise, storing the
 * choice in PlayerPrefs and as the Localization starting language.
 */
using UnityEngine;

public class SystemLanguageSelector : MonoBehaviour {

	public Localization _localization;
	
	void Awake ()
	{
		// Requires a Localization component on the same object.
		_localization = this.GetComponent<Localization>();
		
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Korean:
			SetLanguage("korean");
			break;
		default:
			SetLanguage("english");
			break;
		}
	}
	
	
	void SetLanguage(string language)
	{
		PlayerPrefs.SetString("Language", language);
		_localization.startingLanguage = language;	
	}
}

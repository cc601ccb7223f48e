using UnityEngine;

public class UILocalizeDebug : MonoBehaviour {

	public UILabel _label;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_label != null)
		{
			// "empty" means the Language key was never written.
			string lang = PlayerPrefs.GetString("Language", "empty");
			_label.text = "PlayerPrefs: " + lang;
			_label.text += " - " + Localization.instance.currentLanguage;
			_label.text += " - " + Localization.instance.startingLanguage;
		}
	}
}

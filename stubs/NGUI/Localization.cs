// Stands in for NGUI's Localization: the scene's one language holder, made on first use if none.
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization _instance;

	public string startingLanguage = "english";
	string _language;

	public static Localization instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType(typeof(Localization)) as Localization;
				if (_instance == null)
					_instance = new GameObject("_Localization").AddComponent<Localization>();
			}
			return _instance;
		}
	}

	// The language saved under "Language" wins over startingLanguage, as in NGUI.
	public string currentLanguage
	{
		get { return _language; }
		set
		{
			_language = value;
			PlayerPrefs.SetString("Language", value);
		}
	}

	void Awake()
	{
		if (_instance == null)
			_instance = this;
	}

	void Start()
	{
		if (string.IsNullOrEmpty(_language))
			currentLanguage = PlayerPrefs.GetString("Language", startingLanguage);
	}
}

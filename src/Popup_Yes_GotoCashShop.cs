using UnityEngine;

public class Popup_Yes_GotoCashShop : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

    /// <summary>
    /// Loads the cash shop scene; the name must match the scene name in the build settings.
    /// </summary>
    void OnPress()
    {
        Application.LoadLevel("04_market_03_cash for GooglePlay");
    }
}

using UnityEngine;

public class Popup_Yes_GotoPointShop : MonoBehaviour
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
    /// Loads the gold shop scene; the name must match the scene name in the build settings.
    /// </summary>
    void OnPress()
    {
        Application.LoadLevel("04_market_04_gold");
    }
}

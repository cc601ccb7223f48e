using UnityEngine;

/// <summary>
/// Shows the in-use icon when the saved joystick option is 0; the flag is read every frame.
/// </summary>
public class JoyStickChange_Fixed : MonoBehaviour
{
    public UISprite _useicon;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
        // An unset key reads as 0, so this option counts as selected by default.
        if (PlayerPrefs.GetInt("JoyStick_Option") == 0)
        {
            QuadelinUtil.SetActive(_useicon, true);
        }
        else
        {
            QuadelinUtil.SetActive(_useicon, false);
        }
	}

    void UseCheck()
    {
        PlayerPrefs.SetInt("JoyStick_Option", 0);
    }
}

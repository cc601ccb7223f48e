using UnityEngine;

/// <summary>
/// Shows the in-use icon when the saved joystick option is 1; the flag is read every frame.
/// </summary>
public class JoyStickChange_Free : MonoBehaviour
{
    public UISprite _useicon;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // An unset key reads as 0, so this option is off until it is chosen.
        if (PlayerPrefs.GetInt("JoyStick_Option") == 1)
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
        PlayerPrefs.SetInt("JoyStick_Option", 1);
    }
}

/*
 * Drives PlayerEntity.IsRunning from touches on this GUITexture and swaps between its normal and
 * pressed images. Update looks for the first touch on the button; no touch, or a lift-off,
 * releases it.
 */
using UnityEngine;

public class RunButton : MonoBehaviour {

    public Texture2D _runNormalButtonImage;
    public Texture2D _runPressedButtonImage;

    private GUITexture _buttonGUITexture;
    private bool _pressed;
    private int _fingerId = -1;

	void Start () {
        _buttonGUITexture = GetComponent<GUITexture>();
	}

	void Update () {
        // While IsCritical is set, Update returns before reading any touch.
        if (PlayerEntity.Instance.IsCritical)
            return;

        if (Input.touchCount == 0)
        {
            _fingerId = -1;
            ReleasedRunButton();
            return;
        }

        for (int fingerId = 0; fingerId < Input.touchCount; fingerId++)
        {
            if (_buttonGUITexture.HitTest(Input.touches[fingerId].position))
            {
                ButtonTask(fingerId);
                return;
            }
        }

        // A finger sliding off the button counts as a release, even though it is still down.
        ReleasedRunButton();
    }

    private void ButtonTask(int fingerId)
    {
        _fingerId = fingerId;
        switch (Input.touches[_fingerId].phase)
        {
            case TouchPhase.Began:
                PressedRunButton();
                break;

            case TouchPhase.Moved:
                PressedRunButton();
                break;

            case TouchPhase.Stationary:
                PressedRunButton();
                break;

            case TouchPhase.Ended:
                 ReleasedRunButton();
                break;

            case TouchPhase.Canceled:
                ReleasedRunButton();
                break;
        }
    }

    private void ReleasedRunButton()
    {
        // The _pressed guard makes both methods act only on a change, so the texture and IsRunning
        // are written once per press or release.
        if (_pressed)
        {
            _pressed = false;
            _buttonGUITexture.texture = _runNormalButtonImage;
            PlayerEntity.Instance.IsRunning = false;
        }
    }

    private void PressedRunButton()
    {
        if (!_pressed)
        {
            _pressed = true;
            _buttonGUITexture.texture = _runPressedButtonImage;
            PlayerEntity.Instance.IsRunning = true;
        }
    }
}

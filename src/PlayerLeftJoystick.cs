using UnityEngine;

/// <summary>
/// The left stick on the object named "Joystick": position (length at most 1) follows the touch
/// dragged on its GUITexture and is zero with no touch on it.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class PlayerLeftJoystick : MonoBehaviour
{
    public Vector2 position = Vector2.zero;

    private GUITexture _controlPad = null;
    private Vector2 _touchBeganPosition;
    // JoyStick_Option 0 (fixed) counts the drag from the pad's centre, 1 (free) from where the
    // touch began.
    private bool _fixed;
    private int _fingerId = -1;

    void Start()
    {
        _controlPad = GetComponent<GUITexture>();
        _fixed = PlayerPrefs.GetInt("JoyStick_Option") == 0;
    }

    void Update()
    {
        position = Vector2.zero;

        // The first touch found over the pad drives the stick.
        for (int fingerId = 0; fingerId < Input.touchCount; fingerId++)
        {
            if (_controlPad.HitTest(Input.touches[fingerId].position))
            {
                TouchGesture(fingerId);
                return;
            }
        }

        _fingerId = -1;
    }

    private void TouchGesture(int fingerId)
    {
        Touch touch = Input.touches[fingerId];

        // A touch that begins here, or slides onto the pad, sets the free stick's anchor.
        if (touch.phase == TouchPhase.Began || fingerId != _fingerId)
        {
            _touchBeganPosition = touch.position;
        }
        _fingerId = fingerId;

        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            _fingerId = -1;
            return;
        }

        // Half the pad's width is a full push.
        Rect pad = _controlPad.GetScreenRect();
        Vector2 anchor = _fixed ? pad.center : _touchBeganPosition;
        position = Vector2.ClampMagnitude((touch.position - anchor) / (pad.width * 0.5f), 1.0f);
    }

    public void DeactiveAllChild()
    {
        NGUITools.SetActiveChildren(gameObject, false);
    }

    public void ActiveAllChild()
    {
        NGUITools.SetActiveChildren(gameObject, true);
    }
}

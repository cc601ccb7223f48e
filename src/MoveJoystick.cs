/*
 * Turns a touch drag on the GUITexture pad into player movement. Update picks which touch to
 * follow, and TouchGesture2 records where it began. Move translates _player toward the drag offset
 * from that start point and sets PlayerEntity's facing. _fingerId keeps the chosen index into
 * Input.touches between frames, and -1 means no touch is followed.
 */
using UnityEngine;

/// <summary>
/// Attach this script to image.(object name Joystick or somewhat)    
/// </summary>

[RequireComponent(typeof(GUITexture))]
public class MoveJoystick : MonoBehaviour 
{
    public PlayerMove _playerMove = null;
	public Transform _player = null;
    private GUITexture _controlPad = null;
    public float _speed = 2.0f;
    public Vector2 _touchLastPosition;
    public Vector2 _touchBeganPosition;
    public Vector3 _moveVector = Vector3.zero;
    private float _reverseWidth = 0.0f;
    private float _reverseHeight = 0.0f;
    private Vector3 _storePosition = Vector3.zero;

    private int _fingerId = -1;

    public Vector3 _deltaPosition = Vector3.zero;

    void Start()
    {
		_playerMove = GameObject.Find(PlayerMove.PlayerName).GetComponent<PlayerMove>();

        _controlPad = GetComponent<GUITexture>();

        // Reciprocal screen sizes turn pixel deltas into screen fractions; on a 1000-pixel-wide
        // screen, a 50-pixel drag becomes 0.05.
        _reverseWidth = 1.0f / Screen.width;
        _reverseHeight = 1.0f / Screen.height;
    }

    void Update()
    {
        if (Input.touchCount == 0)
        {
            _fingerId = -1;
            return;
        }

        // The touch followed last frame keeps priority while its index is still in range and it
        // still lies on the pad, so another finger cannot take over.
        if (_fingerId != -1 && _fingerId < Input.touchCount && _controlPad.HitTest(Input.touches[_fingerId].position))
        {
            TouchGesture2(_fingerId);
            return;
        }

        // Otherwise the first touch in array order that lands on the pad is adopted.
        for (int fingerId = 0; fingerId < Input.touchCount; fingerId++)
        {
            if (_controlPad.HitTest(Input.touches[fingerId].position))
            {
                TouchGesture2(fingerId);
                return;
            }
        }

        _fingerId = -1;
    }


    private void TouchGesture2(int fingerId)
    {
        _fingerId = fingerId;
        Touch touch = Input.touches[_fingerId];

        switch (touch.phase)
        {
            case TouchPhase.Began:
                // Both points are set only here, so later moves measure from where the touch
                // began, like a virtual stick.
                _touchLastPosition = _touchBeganPosition = touch.position;
                break;

            case TouchPhase.Moved:
                Move(touch);
                break;

            case TouchPhase.Stationary:
                Move(touch);
                break;

            case TouchPhase.Ended:
                   _fingerId = -1;
                break;

            case TouchPhase.Canceled:
                break;
        }
    }

    private void Move(Touch touch)
    {
        Debug.DrawLine(_touchLastPosition, touch.position, Color.red);
        // Example: a start at (100, 100), a touch now at (150, 80) and a 1000×500 screen give
        // (0.05, −0.04), which faces South.
        _moveVector.x = (touch.position.x - _touchLastPosition.x) * _reverseWidth;
        _moveVector.y = (touch.position.y - _touchLastPosition.y) * _reverseHeight;
        _moveVector.z = 0.0f;
        if (_moveVector.sqrMagnitude > 0.01f)
        {
        }

        GetMoveToDirection(_moveVector);

        Debug.DrawLine(_touchBeganPosition, touch.position, Color.blue);
		// Normalizing makes the speed independent of drag length; each step is MoveSpeed scaled by
		// frame time and GameSystem.TimeScale.
		_player.Translate(_moveVector.normalized * PlayerEntity.Instance.MoveSpeed * Time.deltaTime * GameSystem.TimeScale);
        _moveVector = Vector3.zero;
	}


    private void GetMoveToDirection(Vector3 deltaPostion)
    {
        // South is the default; the quadrant tests then pick East, North, West or South, with zero
        // on an axis counting as the positive side.
        PlayerEntity.Instance.Direction = CharDirection.South;

        if (deltaPostion.x >= 0 && deltaPostion.y >= 0)
            PlayerEntity.Instance.Direction = CharDirection.East;
        else if (deltaPostion.x < 0 && deltaPostion.y >= 0)
            PlayerEntity.Instance.Direction = CharDirection.North;
        else if (deltaPostion.x < 0 && deltaPostion.y < 0)
            PlayerEntity.Instance.Direction = CharDirection.West;
        else if (deltaPostion.x >= 0 && deltaPostion.y < 0)
            PlayerEntity.Instance.Direction = CharDirection.South;
    }

    /// <summary>
    /// Uses the same quadrant mapping as GetMoveToDirection, but returns the result instead of
    /// writing it to PlayerEntity.
    /// </summary>
    private CharDirection GetDirection(Vector3 deltaPostion)
    {
        CharDirection direction = CharDirection.South;

        if (deltaPostion.x >= 0 && deltaPostion.y >= 0)
            direction = CharDirection.East;
        else if (deltaPostion.x < 0 && deltaPostion.y >= 0)
            direction = CharDirection.North;
        else if (deltaPostion.x < 0 && deltaPostion.y < 0)
            direction = CharDirection.West;
        else if (deltaPostion.x >= 0 && deltaPostion.y < 0)
            direction = CharDirection.South;

        return direction;
    }
}

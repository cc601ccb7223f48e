/*
 * Counts rubbing gestures on a GUITexture while the player is in critical condition. When an
 * on-texture finger moves right then left 10 times without being lifted, PlayerMove.ToCure is
 * called. A hand sprite guides the gesture: it pauses where it stopped when no finger is down and
 * resumes from that frame when one is back. The touch handler and the joystick handler share the
 * same direction fields and GestureCategory.
 */
using UnityEngine;

// 위험 상태일 때 배 부분을 문질러(좌우 반복 스와이프) 회복하는 입력 처리 클래스.
[RequireComponent(typeof(GUITexture))]
public class TouchSwipe : MonoBehaviour
{
    // 회복에 필요한 회전 횟수
    private const int RotateCount = 10;

    private PlayerMove _playerMove;
    // 손 모양 안내 스프라이트
    public PackedSprite _handSprite;
    public Texture2D _stomachImage;
    private Vector2 _touchBeganPosition;
    // 현재까지의 회전 횟수
    public int _rotateCount;
    private GUITexture _stomachTexture;
    /// <summary>
    /// Advances each frame and wraps into the range 0 to 1, but is not read anywhere else here.
    /// </summary>
    private float _touchedProgress;
    // 손 스프라이트가 멈춘 프레임
    private int _lastFrame;
    private SwipeDirection direction = SwipeDirection.None;
    private SwipeDirection _preDirection = SwipeDirection.None;
    // 동->서로 이어지는 제스처를 한 번의 회전으로 본다.
    private GestureCategory _circle = new GestureCategory(new SwipeDirection[] { SwipeDirection.East, SwipeDirection.West });
    private float _handleAnimSpeed = 0.5f;
    // 배 영역을 터치 중인 터치 인덱스
    private int _fingerId = -1;

    private void Start()
    {
        _playerMove = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMove>();
        _stomachTexture = GetComponent<GUITexture>();
    }

    private void Update()
    {
        if (!PlayerEntity.Instance.IsCritical)
        {
            // Resetting _lastFrame means the hand animation restarts from frame 0 at the next
            // critical state.
            QuadelinUtil.SetActive(_handSprite, false);
            _lastFrame = 0;
            return;
        }

        if (Input.touchCount == 0)
        {
            // With no touch, no Ended phase reaches TouchGesture2, so _rotateCount is not cleared
            // here. Only _fingerId is cleared.
            HideHandSprite();
            _fingerId = -1;
            return;
        }

        // The while loop takes off whole units: 2.3 becomes 1.3 and then 0.3, while exactly 1.0 is
        // kept.
        _touchedProgress += Time.deltaTime * _handleAnimSpeed;
        while (_touchedProgress > 1f)
        {
            _touchedProgress -= 1f;
        }

        for (int i = 0; i < Input.touchCount; i++)
        {
            Vector3 touchPosition = Input.touches[i].position;
            // Only the first touch that hits the texture is handled each frame, and the loop
            // returns after it.
            if (_stomachTexture.HitTest(touchPosition))
            {
                _fingerId = i;
                TouchGesture2();
                return;
            }
        }
    }

    // 손 스프라이트 애니메이션을 멈춘 프레임부터 다시 재생한다.
    private void ShowHandSprite()
    {
        if (!_handSprite.IsAnimating())
        {
            _handSprite.PlayAnim(0);
            _handSprite.SetCurFrame(_lastFrame);
        }
    }

    // 손 스프라이트 애니메이션을 멈추고 현재 프레임을 기억한다.
    private void HideHandSprite()
    {
        if (_handSprite.IsAnimating())
        {
            _handSprite.PauseAnim();
            _lastFrame = _handSprite.GetCurAnim().GetCurPosition();
        }
    }

    // 조이스틱 입력으로 회전을 판정한다.
    private void Joystick()
    {
        ShowHandSprite();
        // When the axis is exactly 0, neither branch runs and the last direction is kept, so a
        // released stick does not count as a new swipe.
        if (Input.GetAxis("Right Horizontal") > 0f)
        {
            direction = SwipeDirection.East;
        }
        else if (Input.GetAxis("Right Horizontal") < 0f)
        {
            direction = SwipeDirection.West;
        }

        // Only a change of direction is passed on, so holding one side adds it once.
        if (_preDirection != direction)
        {
            _preDirection = direction;
            if (_circle.Append(direction))
            {
                Debug.Log("Circle");
                _rotateCount += 1;
                if (_rotateCount >= RotateCount)
                {
                    _playerMove.ToCure();
                    _rotateCount = 0;
                }
            }
        }
    }

    // 배 영역을 터치 중인 손가락으로 회전을 판정한다.
    private void TouchGesture2()
    {
        ShowHandSprite();
        Touch touch = Input.touches[_fingerId];
        // Stationary and Canceled phases do nothing here.
        switch (touch.phase)
        {
            // A new touch restarts both the gesture sequence and the rotation count.
            case TouchPhase.Began:
                _touchBeganPosition = touch.position;
                direction = SwipeDirection.North;
                _preDirection = SwipeDirection.North;
                _circle.Reset();
                _rotateCount = 0;
                break;

            case TouchPhase.Moved:
                // The delta is measured from the previous Moved position, because it is saved at
                // the end of this case, so the direction reflects recent motion and not the whole
                // drag.
                float deltaX = touch.position.x - _touchBeganPosition.x;
                float deltaY = touch.position.y - _touchBeganPosition.y;
                if (Mathf.Abs(deltaX) > Mathf.Abs(deltaY))
                {
                    direction = deltaX > 0f ? SwipeDirection.East : SwipeDirection.West;
                }
                else if (Mathf.Abs(deltaX) < Mathf.Abs(deltaY))
                {
                    direction = deltaY > 0f ? SwipeDirection.North : SwipeDirection.South;
                }
                else
                {
                    // Equal axes, such as zero movement, count as North. North never matches the
                    // East, West sequence, but it lets a following repeat of the same horizontal
                    // direction count as a change.
                    direction = SwipeDirection.North;
                }

                if (_preDirection != direction)
                {
                    _preDirection = direction;
                    if (_circle.Append(direction))
                    {
                        _rotateCount += 1;
                        // For example, ten right-left rubs in one touch reach 10, call ToCure once
                        // and start counting again from 0.
                        if (_rotateCount >= RotateCount)
                        {
                            _playerMove.ToCure();
                            _rotateCount = 0;
                        }
                    }
                }
                _touchBeganPosition = touch.position;
                break;

            // Lifting the finger drops any partial rotation count, so all 10 rotations must happen
            // within one touch.
            case TouchPhase.Ended:
                _fingerId = -1;
                _rotateCount = 0;
                break;
        }
    }

    // 첫 번째 터치로 스와이프 방향을 판정한다.
    private void TouchGesture()
    {
        // Uses only the first touch and doesn't check the texture area. Unlike TouchGesture2, it
        // feeds the sequence without counting rotations.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    _touchBeganPosition = touch.position;
                    direction = SwipeDirection.North;
                    _preDirection = SwipeDirection.North;
                    _circle.Reset();
                    break;

                case TouchPhase.Moved:
                    float deltaX = touch.position.x - _touchBeganPosition.x;
                    float deltaY = touch.position.y - _touchBeganPosition.y;
                    if (Mathf.Abs(deltaX) > Mathf.Abs(deltaY))
                    {
                        direction = deltaX > 0f ? SwipeDirection.East : SwipeDirection.West;
                    }
                    else if (Mathf.Abs(deltaX) < Mathf.Abs(deltaY))
                    {
                        direction = deltaY > 0f ? SwipeDirection.North : SwipeDirection.South;
                    }
                    else
                    {
                        direction = SwipeDirection.North;
                    }

                    if (_preDirection != direction)
                    {
                        _preDirection = direction;
                        // The result of Append is discarded here, so a completed sequence only
                        // wraps its index.
                        _circle.Append(direction);
                    }
                    _touchBeganPosition = touch.position;
                    break;
            }
        }
    }
}

/*
 * Picks a four-way facing for 2D enemies from movement or from a target, then plays a sprite
 * animation named after the sprite object, the status (idle or walk) and a front or back postfix.
 * East and West mirror the sprite on X. Subclasses call Initialize before playing any animation,
 * call DoGetDirectionFromPostion each frame, and replay the animation when it reports movement.
 */
using UnityEngine;

// PackedSprtie을 이용한 방향 판정과 애니메이션 처리 클래스이다.
// 원점에서 X로 45도 대칭, Y로 45도 대칭인 방향 공간을 가짐.
// 적군 전용으로(플레이어, NPC 미포함)
public abstract class MonoBehaviourForEnemy<T> : MonoBehaviourWithFSM<T>
{
    private const string SpritePostfixName_Front = "_front";
    private const string SpritePostfixName_Back = "_back";

    // 기본 스프라이트
    public PackedSprite _sprite;
    /// <summary>
    /// _prevStatus and _prevDirection remember the last animation played so that an unchanged
    /// request can be skipped.
    /// </summary>
    protected EnemyStatus _prevStatus;
    protected CharDirection _direction;
    private string _spritePrefixName;
    /// <summary>
    /// Starts as None, so the first PlayAnimation call always plays.
    /// </summary>
    protected CharDirection _prevDirection = CharDirection.None;
    /// <summary>
    /// Mirrors the sprite on X for East and West.
    /// </summary>
    private Vector3 _reverseScale = new Vector3(-1.0f, 1.0f, 1.0f);
    /// <summary>
    /// Starts at the origin, so the first DoGetDirectionFromPostion call reports movement unless
    /// the object sits exactly at (0,0,0).
    /// </summary>
    private Vector3 _prevPosition = Vector3.zero;

    protected MonoBehaviourForEnemy(string stateMachineName, bool debugMode)
        : base(stateMachineName, debugMode)
    {
    }

    /// <summary>
    /// Must run before any PlayAnimation call, because both _sprite and the animation name prefix
    /// come from the child PackedSprite's object name.
    /// </summary>
    protected void Initialize()
    {
        _sprite = GetComponentInChildren<PackedSprite>();
        _spritePrefixName = _sprite.name;
    }

    // 현재 객체의 에니메이션을 실행한다
    public void PlayAnimation(EnemyStatus status)
    {
        // Uses the facing already stored in _direction, which is usually set just before by
        // DoGetDirectionFromPostion or GetMoveToDirection.
        if (_prevDirection == _direction && _prevStatus == status)
        {
            return;
        }
        _prevDirection = _direction;
        _prevStatus = status;

        // North and East show the back animation and West and South show the front one. With None,
        // the scale is left unchanged and the front animation plays.
        bool faceTo = true;
        switch(_direction)
        {
            case CharDirection.North:
                _sprite.transform.localScale = Vector3.one;
                faceTo = false;
                break;

            case CharDirection.East:
                _sprite.transform.localScale = _reverseScale;
                faceTo = false;
                break;

            case CharDirection.West:
                _sprite.transform.localScale = _reverseScale;
                break;

            case CharDirection.South:
                _sprite.transform.localScale = Vector3.one;
                break;
        }

        // The clip name is "{sprite name}@idle" or "@walk" plus "_front" or "_back". Any other
        // status only records the state and mirrors the sprite.
        switch (status)
        {
            case EnemyStatus.Idle:
                _sprite.PlayAnim(string.Format("{0}@idle{1}", _spritePrefixName, (faceTo ? SpritePostfixName_Front : SpritePostfixName_Back)));
                break;

            case EnemyStatus.Walk:
                _sprite.PlayAnim(string.Format("{0}@walk{1}", _spritePrefixName, (faceTo ? SpritePostfixName_Front : SpritePostfixName_Back)));
                break;
        }
    }

    // 현재 객체의 에니메이션을 실행한다
    public void PlayAnimation(CharDirection direction, EnemyStatus status)
    {
        // This overload takes the facing as an argument and does not write it into _direction.
        if (_prevDirection == direction && _prevStatus == status)
        {
            return;
        }
        _prevDirection = direction;
        _prevStatus = status;

        bool faceTo = true;
        switch (direction)
        {
            case CharDirection.North:
                _sprite.transform.localScale = Vector3.one;
                faceTo = false;
                break;

            case CharDirection.East:
                _sprite.transform.localScale = _reverseScale;
                faceTo = false;
                break;

            case CharDirection.West:
                _sprite.transform.localScale = _reverseScale;
                break;

            case CharDirection.South:
                _sprite.transform.localScale = Vector3.one;
                break;
        }

        switch (status)
        {
            case EnemyStatus.Idle:
                _sprite.PlayAnim(string.Format("{0}@idle{1}", _spritePrefixName, (faceTo ? SpritePostfixName_Front : SpritePostfixName_Back)));
                break;

            case EnemyStatus.Walk:
                _sprite.PlayAnim(string.Format("{0}@walk{1}", _spritePrefixName, (faceTo ? SpritePostfixName_Front : SpritePostfixName_Back)));
                break;
        }
    }
  
    private void OnReceiveImpact()
    {
    }

    // Get My Direction for Target Object
    protected void GetMoveToDirection(Vector3 deltaPostion)
    {
        _direction = CharDirection.South;
        // A zero or positive x with a zero or positive y gives East, a negative x with a zero or
        // positive y gives North, both negative gives West, and the rest gives South. For example
        // (-1,0) is North and (1,-1) is South.
        if (deltaPostion.x >= 0f && deltaPostion.y >= 0f)
        {
            _direction = CharDirection.East;
        }
        else if (deltaPostion.x < 0f && deltaPostion.y >= 0f)
        {
            _direction = CharDirection.North;
        }
        else if (deltaPostion.x < 0f && deltaPostion.y < 0f)
        {
            _direction = CharDirection.West;
        }
        else
        {
            _direction = CharDirection.South;
        }
    }

    // 자신과 갈 곳을 비교하면서, 갈 곳의 대한 방향값을  측정한다.
    protected bool DoGetDirectionFromPostion()
    {
        // Returns true only when the position changed since the last call, which then becomes the
        // new reference. The quadrant rule is the same as in GetMoveToDirection.
        Vector3 position = transform.position;

        Vector3 deltaPos = position - _prevPosition;
        if (deltaPos.x >= 0 && deltaPos.y >= 0)
        {
            _direction = CharDirection.East;
        }
        else if (deltaPos.x < 0 && deltaPos.y >= 0)
        {
            _direction = CharDirection.North;
        }
        else if (deltaPos.x < 0 && deltaPos.y < 0)
        {
            _direction = CharDirection.West;
        }
        else
        {
            _direction = CharDirection.South;
        }

        // _direction is written even when the object has not moved: a zero delta gives East, but
        // the method returns false, so callers do not replay the animation.
        if (_prevPosition != position)
        {
            _prevPosition = position;
            return true;
        }
        return false;
    }
}

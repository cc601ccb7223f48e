/*
 * Drives the player's sprite animation from a state and a facing direction. SetAnimation and
 * SetAnimationOnce pick between a front and a back PackedSprite, mirror it on the x axis for East
 * and West, and play the clip named in _animNames at the index of the PlayerState value.
 * SetAnimationOnce also registers a completion callback. The two OnAnimComplete handlers, when
 * passed as that callback, return the player to an idle state after certain clips. Start shows
 * IdleA facing PlayerEntity's current direction.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    public PackedSprite _frontSprites;
    public PackedSprite _backSprites;

    private PackedSprite _currentSprite;

    private PlayerState _playerState;
    /// <summary>
    /// Indexed by the integer value of PlayerState, so the order must match that enum; entry 0 is
    /// empty.
    /// </summary>
    private string[] _animNames = new string[] { string.Empty, "player@idle_A", "player@impact_A", "player@walk_A", "player@run", "player@idle_B", "player@walk_B", "player@impact_B", "player@Death_A", "player@Death_B", "player@cure", "player@god_idle", "player@god_walk" };
    private CharDirection _charDirection = CharDirection.South;
    /// <summary>
    /// Setting the x scale to -1 mirrors the sprite horizontally, letting one set of frames serve
    /// two directions.
    /// </summary>
    private Vector3 _reverseScale = new Vector3(-1, 1, 1);

    private void Start()
    {
        SetAnimation(PlayerState.IdleA, PlayerEntity.Instance.Direction);
    }

    /// <summary>
    /// Chooses the follow-up by the finished clip's index in the sprite's animation list: 0 goes to
    /// IdleA, 6 and 7 go to IdleB, and any other index leaves the animation as it is. The new
    /// animation faces PlayerEntity's current direction.
    /// </summary>
    private void OnAnimCompleteFromFront(SpriteBase sprite)
    {
        PackedSprite packedSprite = sprite as PackedSprite;
        switch (packedSprite.CurAnimIndex)
        {
            case 0:
                SetAnimation(PlayerState.IdleA, PlayerEntity.Instance.Direction);
                break;

            case 6:
                SetAnimation(PlayerState.IdleB, PlayerEntity.Instance.Direction);
                break;

            case 7:
                SetAnimation(PlayerState.IdleB, PlayerEntity.Instance.Direction);
                break;
        }
    }

    /// <summary>
    /// Same mapping as OnAnimCompleteFromFront, applied to the back sprite.
    /// </summary>
    private void OnAnimCompleteFromBack(SpriteBase sprite)
    {
        PackedSprite packedSprite = sprite as PackedSprite;
        switch (packedSprite.CurAnimIndex)
        {
            case 0:
                SetAnimation(PlayerState.IdleA, PlayerEntity.Instance.Direction);
                break;

            case 6:
                SetAnimation(PlayerState.IdleB, PlayerEntity.Instance.Direction);
                break;

            case 7:
                SetAnimation(PlayerState.IdleB, PlayerEntity.Instance.Direction);
                break;
        }
    }

    private void Update()
    {
    }

    private void OnChangeAnimation()
    {
    }

    public void SetAnimation(PlayerState playerState, CharDirection charDirection)
    {
        // None in either argument is ignored, so the last valid animation keeps playing.
        if (PlayerState.None == playerState || CharDirection.None == charDirection)
            return;

        // Repeating the current state and direction does nothing, so calling this every frame does
        // not restart the clip.
        if (_playerState == playerState && _charDirection == charDirection)
            return;

        _playerState = playerState;
        _charDirection = charDirection;

        // North and East use the back sprite, West and South use the front one, and East and West
        // are mirrored; only one of the two sprite objects is active at a time.
        switch (charDirection)
        {
            case CharDirection.North:
                _frontSprites.gameObject.active = false;
                _backSprites.gameObject.active = true;
                _currentSprite = _backSprites;
                _currentSprite.transform.localScale = Vector3.one;
                break;

            case CharDirection.East:
                _frontSprites.gameObject.active = false;
                _backSprites.gameObject.active = true;
                _currentSprite = _backSprites;
                _currentSprite.transform.localScale = _reverseScale;
                break;

            case CharDirection.West:
                _frontSprites.gameObject.active = true;
                _backSprites.gameObject.active = false;
                _currentSprite = _frontSprites;
                _currentSprite.transform.localScale = _reverseScale;
                break;

            case CharDirection.South:
                _frontSprites.gameObject.active = true;
                _backSprites.gameObject.active = false;
                _currentSprite = _frontSprites;
                _currentSprite.transform.localScale = Vector3.one;
                break;
        }

        // Casts the state to pick the clip name, e.g. a state whose value is 3 plays
        // "player@walk_A".
        _currentSprite.DoAnim(_animNames[(int)playerState]);
        _currentSprite.Start();
    }

    public void SetAnimationOnce(PlayerState playerState, CharDirection charDirection, SpriteBase.AnimCompleteDelegate onComplete)
    {
        if (PlayerState.None == playerState || CharDirection.None == charDirection)
            return;

        // When state and direction match the current ones, onComplete is not registered either.
        if (_playerState == playerState && _charDirection == charDirection)
            return;

        _playerState = playerState;
        _charDirection = charDirection;

        switch (charDirection)
        {
            case CharDirection.North:
                _frontSprites.gameObject.active = false;
                _backSprites.gameObject.active = true;
                _currentSprite = _backSprites;
                _currentSprite.transform.localScale = Vector3.one;
                break;

            case CharDirection.East:
                _frontSprites.gameObject.active = false;
                _backSprites.gameObject.active = true;
                _currentSprite = _backSprites;
                _currentSprite.transform.localScale = _reverseScale;
                break;

            case CharDirection.West:
                _frontSprites.gameObject.active = true;
                _backSprites.gameObject.active = false;
                _currentSprite = _frontSprites;
                _currentSprite.transform.localScale = _reverseScale;
                break;

            case CharDirection.South:
                _frontSprites.gameObject.active = true;
                _backSprites.gameObject.active = false;
                _currentSprite = _frontSprites;
                _currentSprite.transform.localScale = Vector3.one;
                break;
        }

        // The callback is set before the clip starts so it is in place when the clip ends.
        _currentSprite.SetAnimCompleteDelegate(onComplete);
        _currentSprite.DoAnim(_animNames[(int)playerState]);
        _currentSprite.Start();
    }
}

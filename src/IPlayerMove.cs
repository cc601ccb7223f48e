/*
 * What the player states need from their mover: stick input and movement, animation playback, To…
 * calls that switch the player's state, and hooks for the stage UI and music. States hold it
 * through PlayerStateBase and never see the mover's concrete type.
 */
using UnityEngine;

/// <summary>
/// What PlayerEntity and the player states ask of the player's mover.
/// </summary>
public interface IPlayerMove {
    PlayerLeftJoystick Joystick { get; }

    void MoveByJoystick();
    void GetMoveToDirectionByJoystick();
    void SetAnimation( PlayerState playerState, CharDirection charDirection );
    /// <summary>
    /// onComplete is how StateImpactA and StateImpactB learn that the one-shot animation has ended.
    /// </summary>
    void SetAnimationOnce( PlayerState playerState, CharDirection charDirection, SpriteBase.AnimCompleteDelegate onComplete );

    void ToNormal();
    void ToIdleA();
    void ToIdleB();
    void ToWalkA();
    void ToWalkB();
    void ToRunning();
    void ToImpactB();
    void ToDeathA();
    void ToGodIdle();
    void ToGodWalk();
    void ChangeState( PlayerStateKind stateName );

    void VelocityZero();
    void ShowBalloonPanel( bool show );
    void UIManagerChangeState( SUIMStateConstants sUIMStateConstants );

    void PlayNormalBGM();
    void PlayGodModeBGM();
    void PlayCriticalBGM();
    void PlaySuccessBGM();
    void PlayFailedBGM();
}

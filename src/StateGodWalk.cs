/*
 * God-mode walking: while the stick is pushed, each Update moves, turns and animates the player.
 * Once the stick is released it returns to GodIdle without moving that frame.
 */
using UnityEngine;

public class StateGodWalk : PlayerStateBase {
    public StateGodWalk( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
    }

    public override void Exit() {
    }

    public override void Update() {
        if (_playerMove.Joystick.position == Vector2.zero) {
            _playerMove.ToGodIdle();
            return;
        }
        _playerMove.MoveByJoystick();
        _playerMove.GetMoveToDirectionByJoystick();
        _playerMove.SetAnimation( PlayerState.GodWalk, PlayerEntity.Instance.Direction );
    }
}

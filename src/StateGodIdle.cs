/*
 * God-mode standing: entry shows the god idle animation in the current direction, and any stick
 * movement switches to GodWalk.
 */
using UnityEngine;

public class StateGodIdle : PlayerStateBase {
    public StateGodIdle( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
        _playerMove.SetAnimation( PlayerState.GodIdle, PlayerEntity.Instance.Direction );
    }

    public override void Exit() {
    }

    public override void Update() {
        if (_playerMove.Joystick.position != Vector2.zero) {
            _playerMove.ToGodWalk();
        }
    }
}

using UnityEngine;

public class StateWalkB : PlayerStateBase {
    public StateWalkB( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
    }

    public override void Exit() {
    }

    /// <summary>
    /// The critical walk: no running, and PlayerEntity.MoveSpeed gives the slow critical speed.
    /// </summary>
    public override void Update() {
        if (_playerMove.Joystick.position == Vector2.zero) {
            _playerMove.ToIdleB();
            return;
        }
        _playerMove.MoveByJoystick();
        _playerMove.GetMoveToDirectionByJoystick();
        _playerMove.SetAnimation( PlayerState.WalkB, PlayerEntity.Instance.Direction );
    }
}

using UnityEngine;

public class StateWalkA : PlayerStateBase {
    public StateWalkA( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
    }

    public override void Exit() {
    }

    /// <summary>
    /// Walks and turns with the stick; without input back to IdleA, with the run button to Running.
    /// </summary>
    public override void Update() {
        if (_playerMove.Joystick.position == Vector2.zero) {
            _playerMove.ToIdleA();
            return;
        }
        if (PlayerEntity.Instance.IsRunning) {
            _playerMove.ToRunning();
            return;
        }
        _playerMove.MoveByJoystick();
        _playerMove.GetMoveToDirectionByJoystick();
        _playerMove.SetAnimation( PlayerState.WalkA, PlayerEntity.Instance.Direction );
    }
}

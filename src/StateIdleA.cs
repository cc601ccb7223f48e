using UnityEngine;

public class StateIdleA : PlayerStateBase {
    public StateIdleA( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
        _playerMove.SetAnimation( PlayerState.IdleA, PlayerEntity.Instance.Direction );
    }

    public override void Exit() {
    }

    /// <summary>
    /// Stick input starts a walk, or a run while the run button is held.
    /// </summary>
    public override void Update() {
        if (_playerMove.Joystick.position == Vector2.zero) {
            return;
        }
        if (PlayerEntity.Instance.IsRunning) {
            _playerMove.ToRunning();
        } else {
            _playerMove.ToWalkA();
        }
    }
}

/*
 * The player's run: under Running status, each Update moves and turns the player with the stick.
 * Releasing the stick goes to IdleA, and releasing the run button goes to WalkA.
 */
using UnityEngine;

public class StateRunning : PlayerStateBase {
    public StateRunning( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// Running status makes PlayerEntity drain the stamina and call ToImpactB when it runs out.
    /// </summary>
    public override void Enter() {
        PlayerEntity.Instance.Status = PlayerStatus.Running;
    }

    public override void Exit() {
        // ChangeState calls Exit before the next Enter, so a following state such as ImpactB still
        // sets its own status after this reset.
        PlayerEntity.Instance.Status = PlayerStatus.Normal;
    }

    public override void Update() {
        if (_playerMove.Joystick.position == Vector2.zero) {
            _playerMove.ToIdleA();
            return;
        }
        if (!PlayerEntity.Instance.IsRunning) {
            _playerMove.ToWalkA();
            return;
        }
        _playerMove.MoveByJoystick();
        _playerMove.GetMoveToDirectionByJoystick();
        _playerMove.SetAnimation( PlayerState.Running, PlayerEntity.Instance.Direction );
    }
}

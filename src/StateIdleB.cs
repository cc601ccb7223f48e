using UnityEngine;

public class StateIdleB : PlayerStateBase {
    public StateIdleB( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// Critical status also when coming from Normal after a hit, so WalkB moves at the slow speed.
    /// TouchSwipe's rub or a cure drink leaves through ToCure.
    /// </summary>
    public override void Enter() {
        PlayerEntity.Instance.Status = PlayerStatus.Critical;
        _playerMove.SetAnimation( PlayerState.IdleB, PlayerEntity.Instance.Direction );
    }

    public override void Exit() {
    }

    public override void Update() {
        if (_playerMove.Joystick.position != Vector2.zero) {
            _playerMove.ToWalkB();
        }
    }
}

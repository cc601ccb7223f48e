using UnityEngine;

public class StateStart : PlayerStateBase {
    public StateStart( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// The run begins collidable and idle, facing the way PlayerEntity.Clear left it.
    /// </summary>
    public override void Enter() {
        PlayerEntity.Instance.IsCollidable = true;
        _playerMove.SetAnimation( PlayerState.IdleA, PlayerEntity.Instance.Direction );
    }

    public override void Exit() {
    }

    public override void Update() {
        _playerMove.ToNormal();
    }
}

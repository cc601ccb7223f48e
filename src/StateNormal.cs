using UnityEngine;

public class StateNormal : PlayerStateBase {
    public StateNormal( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// Back to normal after a start, cure, god mode or hit; the music changes back after god mode
    /// and after a cure.
    /// </summary>
    public override void Enter() {
        if (PlayerEntity.Instance.Status == PlayerStatus.GodMode || PlayerEntity.Instance.Status == PlayerStatus.Cure) {
            _playerMove.PlayNormalBGM();
        }
        PlayerEntity.Instance.Status = PlayerStatus.Normal;
        PlayerEntity.Instance.IsCollidable = true;
    }

    public override void Exit() {
    }

    public override void Update() {
        if (PlayerEntity.Instance.IsCritical) {
            _playerMove.ToIdleB();
        } else {
            _playerMove.ToIdleA();
        }
    }
}

using UnityEngine;

public class StateImpactA : PlayerStateBase {
    bool _nextState;
    public StateImpactA( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// Hit by an enemy: the camera shakes and no further hit counts until the impact animation ends.
    /// </summary>
    public override void Enter() {
        PlayerEntity.Instance.IsCollidable = false;
        CameraShake.Instance.Punch();

        _nextState = false;
        _playerMove.SetAnimationOnce( PlayerState.ImpactA, PlayerEntity.Instance.Direction, OnComplete );
    }

    void OnComplete( SpriteBase sprite ) {
        _nextState = true;
    }

    public override void Exit() {
    }

    public override void Update() {
        if (_nextState) {
            _playerMove.ToNormal();
        }
    }
}

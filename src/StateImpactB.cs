/*
 * Entry into the critical condition: it flags the player critical, plays the critical music and
 * starts ImpactB once. The completion callback sets a flag, and the next Update turns that flag
 * into IdleB.
 */
using UnityEngine;

public class StateImpactB : PlayerStateBase {
    bool _nextState;
    public StateImpactB( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// Worn out or a bad drink: the player turns critical until cured.
    /// </summary>
    public override void Enter() {
        PlayerEntity.Instance.IsCritical = true;
        PlayerEntity.Instance.Status = PlayerStatus.Critical;
        _playerMove.PlayCriticalBGM();

        // Cleared on every entry, so a flag left over from an earlier impact cannot skip the
        // animation.
        _nextState = false;
        _playerMove.SetAnimationOnce( PlayerState.ImpactB, PlayerEntity.Instance.Direction, OnComplete );
    }

    void OnComplete( SpriteBase sprite ) {
        _nextState = true;
    }

    public override void Exit() {
    }

    public override void Update() {
        if (_nextState) {
            _playerMove.ToIdleB();
        }
    }
}

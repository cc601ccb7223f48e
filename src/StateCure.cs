/*
 * Player state that plays the cure animation once, with collisions off and the dead and game-over
 * flags cleared. It switches to Normal on the first Update after the animation ends.
 */
using UnityEngine;

public class StateCure : PlayerStateBase {
    bool _nextState;
    public StateCure( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
        PlayerEntity.Instance.IsCollidable = false;
        PlayerEntity.Instance.IsDead = false;
        PlayerEntity.Instance.IsGameOver = false;
        PlayerEntity.Instance.Status = PlayerStatus.Cure;
        EffectControlModule.Instance.StartEffect((uint)EffectControlTable.EffectTypes.GodMode);
        
        _nextState = false;
        _playerMove.SetAnimationOnce( PlayerState.Cure, PlayerEntity.Instance.Direction, OnComplete );
    }

    void OnComplete( SpriteBase sprite ) {
        // The callback only sets a flag; Update performs the transition.
        _nextState = true;
    }

    public override void Exit() {
        // Leaving Cure always clears the critical flag.
        PlayerEntity.Instance.IsCritical = false;
    }

    public override void Update() {
        if (_nextState) {
            _playerMove.ToNormal();
        }
    }
}

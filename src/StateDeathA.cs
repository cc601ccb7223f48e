/*
 * Player death state. Enter stops the body, marks the player dead and starts a one-shot death
 * animation. When the animation ends, the purchase data decides the next state, and Update
 * performs the switch.
 */
using UnityEngine;

public class StateDeathA : PlayerStateBase  {
    bool _nextState;
    PlayerStateKind _nextStateName = PlayerStateKind.Cure;

    public StateDeathA(IPlayerMove gameObject) : base( gameObject ) {
    }

    public override void Enter() {
        PlayerEntity.Instance.IsCollidable = false;
        EffectControlModule.Instance.StartEffect((uint)EffectControlTable.EffectTypes.StomechAche);

        PlayerEntity.Instance.IsDead = true;
        
        _playerMove.VelocityZero();

        _nextState = false;
        // Resetting here means a leftover choice from an earlier death cannot carry over.
        _nextStateName = PlayerStateKind.Cure;

        _playerMove.SetAnimationOnce( PlayerState.DeathA, PlayerEntity.Instance.Direction, OnComplete );
    }

    void OnComplete( SpriteBase sprite ) {
        lock (this) {
            var data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>
                                                                .Instance.GetData();
        
            // 기저귀 착용을 하고 있으면 치료로 캐릭터가 넘어가도록 함.
            if (data.haveDiaper)
            {
                GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance
                                                                .SetHaveDiaper(false);
            
                _nextStateName = PlayerStateKind.Cure;
                _nextState = true;
					
            }
            else {
                _nextStateName = PlayerStateKind.GoalFailed;
                _nextState = true;

            }
        }
    }

    public override void Exit() {
    }

    public override void Update () {
        if ( _nextState ) {
            lock (this) {
                // The flag is cleared before the change so that a later Update does not request
                // the same transition again.
                _nextState = false;
                _playerMove.ChangeState( _nextStateName );
            }
        }
	}
}

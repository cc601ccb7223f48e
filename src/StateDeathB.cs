/*
 * Plays the player's death animation once, then sends the player to the Cure state if a diaper was
 * bought, using it up, or to GoalFailed otherwise. OnComplete only records the choice, and Update
 * applies it through ChangeState, so the switch happens in Update rather than inside the animation
 * callback.
 */
using UnityEngine;

public class StateDeathB : PlayerStateBase
{
    public StateDeathB(IPlayerMove gameObject) : base(gameObject) { }

    private bool _nextState;

    private PlayerStateKind _nextStateName = PlayerStateKind.Cure;

    public override void Enter()
    {
        PlayerEntity.Instance.IsCollidable = false;
        _playerMove.VelocityZero();
        EffectControlModule.Instance.StartEffect(2);
        _nextState = false;
        _nextStateName = PlayerStateKind.Cure;

        PlayerEntity.Instance.IsDead = true;

        _playerMove.SetAnimationOnce(PlayerState.DeathB, PlayerEntity.Instance.Direction, OnComplete);
    }

    void OnComplete(SpriteBase sprite)
    {
       GamePurchaseData data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
       if(data.haveDiaper)
       {
            // Using up the diaper means a later death goes to GoalFailed unless it is set again.
            GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.SetHaveDiaper(false);
            _nextStateName = PlayerStateKind.Cure;
            _nextState = true;
            return;
       }
       _nextStateName = PlayerStateKind.GoalFailed;
       _nextState = true;
    }


    public override void Exit()
    {
     
    }

    public override void Update()
    {
        if (_nextState)
        {
            _nextState = false;
            _playerMove.ChangeState(_nextStateName);
        }
    }
}

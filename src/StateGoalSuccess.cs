/*
 * On reaching the goal, hides the balloon panel, plays success music, marks the player successful
 * and paused, stops movement and switches the UI to its success screen.
 */
using UnityEngine;

public class StateGoalSuccess : PlayerStateBase
{
    public StateGoalSuccess(IPlayerMove gameObject) : base(gameObject) { }

    public override void Enter()
    {
        _playerMove.ShowBalloonPanel(false);
        _playerMove.PlaySuccessBGM();

        PlayerEntity.Instance.IsSuccess = true;
        PlayerEntity.Instance.IsPause = true;
        _playerMove.VelocityZero();

        _playerMove.UIManagerChangeState(SUIMStateConstants.Success);
    }

    public override void Exit()
    {

    }

    public override void Update()
    {

    }
}

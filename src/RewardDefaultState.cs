/*
 * Reward-screen state that, on entering, asks the StageUIManager to show its default view; Exit
 * and Update do nothing.
 */
using UnityEngine;

public class RewardDefaultState : RewardStateBase
{
    public RewardDefaultState(StageUIManager selector)
        : base(selector)
    {
    }

    public override void Enter()
    {
        _selector.ShowDefault();
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

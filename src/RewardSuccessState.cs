/*
 * Reward-screen state that, on entering, asks the StageUIManager to show its success view; Exit
 * and Update do nothing.
 */
using UnityEngine;

public class RewardSuccessState : RewardStateBase
{
    public RewardSuccessState(StageUIManager selector)
        : base(selector)
    {
    }

    public override void Enter()
    {
        _selector.ShowSuccess();
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

/*
 * Idle state for an EnemyChild: it plays the idle animation on entry, then on each update either
 * switches to Follow when the parent is too far or keeps turning to face the parent.
 */
using UnityEngine;

public class EnemyChildIdleState : EnemyChildStateBase
{
    public EnemyChildIdleState(GameObject gameObject)
        : base(gameObject)
    {
    }

    public override void Enter()
    {
        _enemyChild.PlayAnimation(EnemyStatus.Idle);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        // EnemyChild refreshes _childStatus only about once per second, so the switch to Follow
        // can lag by up to that long.
        ChildStatus childStatus = _enemyChild._childStatus;
        switch (childStatus)
        {
            case ChildStatus.TooFar:
                _enemyChild.ChangeState(EnemyChildStateConstants.Follow);
                break;

            default:
                _enemyChild.Forward();
                break;
        }
    }
}

/*
 * Entry state for an EnemyChild: it does nothing on entry or exit and switches to Idle on its
 * first update.
 */
using UnityEngine;

public class EnemyChildBeginState : EnemyChildStateBase
{
    public EnemyChildBeginState(GameObject gameObject)
        : base(gameObject)
    {
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyChild.ChangeState(EnemyChildStateConstants.Idle);
    }
}

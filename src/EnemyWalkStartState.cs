/*
 * EnemyWalk's start state: entry does nothing, and the first Update hands straight over to the
 * Walk state.
 */
using UnityEngine;

public class EnemyWalkStartState : StateBase<EnemyStateConstants>
{
    private EnemyWalk _enemyWalk;

    public EnemyWalkStartState(GameObject gameObject)
    {
        _enemyWalk = gameObject.GetComponent<EnemyWalk>();
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyWalk.ChangeState(EnemyStateConstants.Walk);
    }
}

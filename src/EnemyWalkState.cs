/*
 * Walking for an EnemyWalk, with the same steps as EnemyTraceWalkState: entry sets the object's
 * iMoveEx from the enemy's fields, starts the move along _path and plays the walk animation.
 */
using UnityEngine;

public class EnemyWalkState : StateBase<EnemyStateConstants>
{
    private EnemyWalk _enemyWalk;

    public EnemyWalkState(GameObject gameObject)
    {
        _enemyWalk = gameObject.GetComponent<EnemyWalk>();
    }

    public override void Enter()
    {
        iMoveEx move = _enemyWalk.GetComponent<iMoveEx>();
        move.moveToPath = _enemyWalk._moveToPath;
        move.speed = _enemyWalk._speed;
        move.SetPath(_enemyWalk._path);
        move.StartMove(_enemyWalk._moveToNearPoint);
        _enemyWalk.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

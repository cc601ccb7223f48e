/*
 * Walking for an EnemyTrace: on entry it copies the enemy's path settings and speed onto the
 * iMoveEx on the same object, starts the move along _path and plays the walk animation; Update
 * does nothing.
 */
using UnityEngine;

public class EnemyTraceWalkState : StateBase<ETStateConstants>
{
    private EnemyTrace _enemyTrace;

    public EnemyTraceWalkState(GameObject gameObject)
    {
        _enemyTrace = gameObject.GetComponent<EnemyTrace>();
    }

    public override void Enter()
    {
        // moveToPath and speed are set before StartMove, so the move begins with this enemy's
        // values.
        iMoveEx move = _enemyTrace.GetComponent<iMoveEx>();
        move.moveToPath = _enemyTrace._moveToPath;
        move.speed = _enemyTrace._speed;
        move.SetPath(_enemyTrace._path);
        move.StartMove(_enemyTrace._moveToNearPoint);
        _enemyTrace.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

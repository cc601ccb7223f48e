/*
 * Entry state of a tracing enemy, with no work on enter or exit; its first update moves it to
 * Walk.
 */
using UnityEngine;

public class EnemyTraceStartState : StateBase<ETStateConstants>
{
    private EnemyTrace _enemyTrace;

    public EnemyTraceStartState(GameObject gameObject)
    {
        _enemyTrace = gameObject.GetComponent<EnemyTrace>();
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyTrace.ChangeState(ETStateConstants.Walk);
    }
}

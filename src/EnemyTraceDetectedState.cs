/*
 * Brief state for a tracing enemy that has spotted its target: entering stops its iMoveEx
 * movement, turns its particles on and sets IsTracing, and the first update passes to Trace.
 */
using UnityEngine;

public class EnemyTraceDetectedState : StateBase<ETStateConstants>
{
    private EnemyTrace _enemyTrace;

    public EnemyTraceDetectedState(GameObject gameObject)
    {
        _enemyTrace = gameObject.GetComponent<EnemyTrace>();
    }

    public override void Enter()
    {
        _enemyTrace.GetComponent<iMoveEx>().Stop();
        _enemyTrace.ActivateParticleSystem(true);
        _enemyTrace.IsTracing = true;
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyTrace.ChangeState(ETStateConstants.Trace);
    }
}

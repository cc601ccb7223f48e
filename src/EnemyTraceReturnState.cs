/*
 * Ends a chase by undoing what Detected set up: entering stops the chase tween, clears IsTracing
 * and turns the particles off, then the first update passes to Walk.
 */
using UnityEngine;

public class EnemyTraceReturnState : StateBase<ETStateConstants>
{
    private EnemyTrace _enemyTrace;

    public EnemyTraceReturnState(GameObject gameObject)
    {
        _enemyTrace = gameObject.GetComponent<EnemyTrace>();
    }

    public override void Enter()
    {
        // The chase's tween stops before the path is walked again.
        iTween.Stop(_enemyTrace.gameObject);
        _enemyTrace.IsTracing = false;
        _enemyTrace.ActivateParticleSystem(false);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyTrace.ChangeState(ETStateConstants.Walk);
    }
}

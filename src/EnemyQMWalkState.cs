/*
 * Active move of a quick enemy: entering sets IsTracing, starts its movement and plays the walk
 * animation; its own Update never leaves the state.
 */
using UnityEngine;

public class EnemyQMWalkState : StateBase<EQMStateConstants>
{
    private EnemyQuicklyMove _enemyQM;

    public EnemyQMWalkState(GameObject gameObject)
    {
        _enemyQM = gameObject.GetComponent<EnemyQuicklyMove>();
    }

    public override void Enter()
    {
        _enemyQM.IsTracing = true;
        _enemyQM.MoveStart();
        _enemyQM.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

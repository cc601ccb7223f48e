/*
 * Walk state of an enemy parent: entering starts its movement and the walk animation, and its own
 * Update never leaves the state.
 */
using UnityEngine;

public class EnemyParentWalkState : StateBase<EnemyParentStateConstants>
{
    private EnemyParent _enemyParent;

    public EnemyParentWalkState(GameObject gameObject)
    {
        _enemyParent = gameObject.GetComponent<EnemyParent>();
    }

    public override void Enter()
    {
        _enemyParent.MoveStart();
        _enemyParent.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

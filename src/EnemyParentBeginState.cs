/*
 * Entry state of an enemy parent: it does nothing on enter or exit and switches to Walk on its
 * first update.
 */
using UnityEngine;

public class EnemyParentBeginState : StateBase<EnemyParentStateConstants>
{
    private EnemyParent _enemyParent;

    public EnemyParentBeginState(GameObject gameObject)
    {
        _enemyParent = gameObject.GetComponent<EnemyParent>();
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyParent.ChangeState(EnemyParentStateConstants.Walk);
    }
}

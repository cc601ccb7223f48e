/*
 * Wanderer start state: the first Update goes straight to ActionSelect, so a wander always begins
 * by choosing between walking and resting.
 */
using UnityEngine;

public class EnemyWanderStartState : StateBase<EWStateConstants>
{
    private EnemyWander _enemyWander;

    public EnemyWanderStartState(GameObject gameObject)
    {
        _enemyWander = gameObject.GetComponent<EnemyWander>();
    }

    public override void Enter()
    {
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyWander.ChangeState(EWStateConstants.ActionSelect);
    }
}

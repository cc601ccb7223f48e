/*
 * Picks the EnemyWander's next action on the first Update after entry. The int overload of
 * Random.Range excludes its maximum, so it returns 0 or 1, and Tasking and Idle each have even
 * odds.
 */
using UnityEngine;

public class EnemyWanderActionSelectState : StateBase<EWStateConstants>
{
    private EnemyWander _enemyWander;

    public EnemyWanderActionSelectState(GameObject gameObject)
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
        // 경로 하나를 걷거나, 쉰다.
        if (Random.Range(0, 2) == 0)
        {
            _enemyWander.ChangeState(EWStateConstants.Tasking);
        }
        else
        {
            _enemyWander.ChangeState(EWStateConstants.Idle);
        }
    }
}

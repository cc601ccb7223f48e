/*
 * State of an enemy child that is too near its parent: entering stops its movement, and the first
 * update hands it to Idle.
 */
using UnityEngine;

public class EnemyChildSeparationState : EnemyChildStateBase
{
    public EnemyChildSeparationState(GameObject gameObject)
        : base(gameObject)
    {
    }

    public override void Enter()
    {
        _enemyChild.MoveStop();
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _enemyChild.ChangeState(EnemyChildStateConstants.Idle);
    }
}

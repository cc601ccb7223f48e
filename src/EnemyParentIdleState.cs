/*
 * Rest state of an enemy parent: entering stops the move and plays the idle animation, then a
 * countdown sends it back to Walk.
 */
using UnityEngine;

public class EnemyParentIdleState : StateBase<EnemyParentStateConstants>
{
    // 쉬는 시간(초)
    private const float LimitTime = 2f;

    private EnemyParent _enemyParent;
    private float _elapsedTime;

    public EnemyParentIdleState(GameObject gameObject)
    {
        _enemyParent = gameObject.GetComponent<EnemyParent>();
    }

    public override void Enter()
    {
        _enemyParent.MoveStop();
        _enemyParent.PlayAnimation(EnemyStatus.Idle);
        _elapsedTime = LimitTime;
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        // Counts down from 2 s by frame time, e.g. at 0.5 s frames Walk comes on the fourth
        // update.
        _elapsedTime -= Time.deltaTime;
        if (_elapsedTime <= 0f)
        {
            _enemyParent.ChangeState(EnemyParentStateConstants.Walk);
        }
    }
}

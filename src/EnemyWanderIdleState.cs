/*
 * Resting for an EnemyWander: entry starts the idle animation and a three-second countdown, and
 * each Update subtracts the frame time until the countdown reaches zero, then returns to
 * ActionSelect.
 */
using UnityEngine;

public class EnemyWanderIdleState : StateBase<EWStateConstants>
{
    // 쉬는 시간(초)
    private const float LimitTime = 3f;

    private EnemyWander _enemyWander;
    private float _elapsedTime;

    public EnemyWanderIdleState(GameObject gameObject)
    {
        _enemyWander = gameObject.GetComponent<EnemyWander>();
    }

    public override void Enter()
    {
        // Reset on every entry, so each rest lasts the full LimitTime.
        _elapsedTime = LimitTime;
        _enemyWander.PlayAnimation(EnemyStatus.Idle);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _elapsedTime -= Time.deltaTime;
        if (_elapsedTime <= 0f)
        {
            _enemyWander.ChangeState(EWStateConstants.ActionSelect);
        }
    }
}

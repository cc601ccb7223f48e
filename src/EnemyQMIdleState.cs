/*
 * Pause at the end of a quick move: entering stops the enemy and plays idle, and after the
 * countdown it turns to Return.
 */
using UnityEngine;

public class EnemyQMIdleState : StateBase<EQMStateConstants>
{
    // 경로 끝에서 쉬는 시간(초)
    private const float LimitTime = 1f;

    private EnemyQuicklyMove _enemyQM;
    private float _elapsedTime;

    public EnemyQMIdleState(GameObject gameObject)
    {
        _enemyQM = gameObject.GetComponent<EnemyQuicklyMove>();
    }

    public override void Enter()
    {
        _enemyQM.MoveStop();
        _enemyQM.PlayAnimation(EnemyStatus.Idle);
        // Reset on each entry, so every pause lasts the full 1 s, e.g. at 0.25 s frames Return
        // comes on the fourth update.
        _elapsedTime = LimitTime;
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        _elapsedTime -= Time.deltaTime;
        if (_elapsedTime <= 0f)
        {
            _enemyQM.ChangeState(EQMStateConstants.Return);
        }
    }
}

/*
 * Chase state: each update first checks that the target is still detected and leaves for Return as
 * soon as it is not; otherwise it re-aims the move at the target every LimitTime seconds.
 */
using UnityEngine;

public class EnemyTraceState : StateBase<ETStateConstants>
{
    private EnemyTrace _enemyTrace;
    // LimitTime 마다 한번씩 타겟 위치로 이동을 갱신한다.
    private float _elapsedTime;

    public EnemyTraceState(GameObject gameObject)
    {
        _enemyTrace = gameObject.GetComponent<EnemyTrace>();
    }

    public override void Enter()
    {
        _elapsedTime = 0f;
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        if (!_enemyTrace.DetectingTarget())
        {
            _enemyTrace.ChangeState(ETStateConstants.Return);
            return;
        }

        _elapsedTime -= Time.deltaTime;
        if (_elapsedTime <= 0f)
        {
            _enemyTrace.MoveToTarget();
            // Starting at 0 moves on the first update, and adding rather than resetting keeps the
            // period even, e.g. LimitTime 1 s at 0.25 s frames moves on updates 1, 5 and 9.
            _elapsedTime += _enemyTrace.LimitTime;
        }
    }
}

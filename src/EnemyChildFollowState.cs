using UnityEngine;

public class EnemyChildFollowState : EnemyChildStateBase
{
    // 부모 위치로의 이동 갱신 주기(초)
    private const float LimitTime = 1f;

    private float _elapsedTime;

    public EnemyChildFollowState(GameObject gameObject)
        : base(gameObject)
    {
    }

    public override void Enter()
    {
        _elapsedTime = 0f;
        _enemyChild.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        switch (_enemyChild._childStatus)
        {
            case ChildStatus.TooNear:
                _enemyChild.ChangeState(EnemyChildStateConstants.Separation);
                return;

            case ChildStatus.Suitable:
                _enemyChild.ChangeState(EnemyChildStateConstants.Idle);
                return;
        }

        // The parent keeps moving, so the move heads for where it is now once a second.
        _elapsedTime -= Time.deltaTime;
        if (_elapsedTime <= 0f)
        {
            _enemyChild.MoveToParent();
            _elapsedTime += LimitTime;
        }
    }
}

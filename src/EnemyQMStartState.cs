/*
 * Waiting state of a quick-moving enemy: entering records where it stands, clears IsTracing and
 * plays idle, and its own Update never changes state.
 */
using UnityEngine;

public class EnemyQMStartState : StateBase<EQMStateConstants>
{
    private EnemyQuicklyMove _enemyQM;

    public EnemyQMStartState(GameObject gameObject)
    {
        _enemyQM = gameObject.GetComponent<EnemyQuicklyMove>();
    }

    public override void Enter()
    {
        // 서 있는 자리를 돌아올 위치로 기억하고, 감지를 기다린다.
        _enemyQM._returnPosition = _enemyQM.transform.position;
        _enemyQM.IsTracing = false;
        _enemyQM.PlayAnimation(EnemyStatus.Idle);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}

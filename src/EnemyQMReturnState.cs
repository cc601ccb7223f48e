/*
 * Walks the enemy back with a linear iTween at _speed to the position the Start state stored, and
 * hands it to Start once it is there.
 */
using UnityEngine;

public class EnemyQMReturnState : StateBase<EQMStateConstants>
{
    private EnemyQuicklyMove _enemyQM;

    public EnemyQMReturnState(GameObject gameObject)
    {
        _enemyQM = gameObject.GetComponent<EnemyQuicklyMove>();
    }

    public override void Enter()
    {
        _enemyQM.MoveStop();
        iTween.MoveTo(_enemyQM.gameObject, iTween.Hash("position", _enemyQM._returnPosition, "speed", _enemyQM._speed, "easetype", "linear"));
        _enemyQM.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        // Unity's Vector3 == allows only a tiny difference, so the state changes once the tween
        // has landed on the stored position.
        if (_enemyQM.transform.position == _enemyQM._returnPosition)
        {
            _enemyQM.ChangeState(EQMStateConstants.Start);
        }
    }
}

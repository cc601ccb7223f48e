/*
 * The wanderer's walking task. Entry sets the iMoveEx found at construction from the EnemyWander's
 * fields, starts it on one randomly chosen path container and plays the walk animation. Exit stops
 * the move, so any change of state halts the walk.
 */
using UnityEngine;

public class EnemyWanderTaskingState : StateBase<EWStateConstants>
{
    private EnemyWander _enemyWander;
    private iMoveEx _iMove;

    public EnemyWanderTaskingState(GameObject gameObject)
    {
        _enemyWander = gameObject.GetComponent<EnemyWander>();
        _iMove = gameObject.GetComponent<iMoveEx>();
    }

    public override void Enter()
    {
        // One of the paths at random; EnemyWander's OnReached ends the task at its last point.
        PathManager[] paths = _enemyWander.PathContainers;
        _iMove.moveToPath = _enemyWander._moveToPath;
        _iMove.speed = _enemyWander._speed;
        // The int Random.Range picks an index from 0 to Length - 1, so PathContainers must hold at
        // least one path.
        _iMove.SetPath(paths[Random.Range(0, paths.Length)]);
        _iMove.StartMove(_enemyWander._moveToNearPoint);
        _enemyWander.PlayAnimation(EnemyStatus.Walk);
    }

    public override void Exit()
    {
        _iMove.Stop();
    }

    public override void Update()
    {
    }
}

/*
 * Gives every enemy child state the EnemyChild found on its object at construction.
 */
using UnityEngine;

public abstract class EnemyChildStateBase : StateBase<EnemyChildStateConstants>
{
    protected EnemyChild _enemyChild;

    public EnemyChildStateBase(GameObject gameObject)
    {
        _enemyChild = gameObject.GetComponent<EnemyChild>();
    }
}

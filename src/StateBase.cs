using UnityEngine;

/// <summary>
/// One state of a StateMachine: entered once, updated each frame while current, exited once.
/// </summary>
public abstract class StateBase<T>
{
    public abstract void Enter();

    public abstract void Exit();

    public abstract void Update();
}

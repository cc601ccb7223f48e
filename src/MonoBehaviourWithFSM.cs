/*
 * Gives a MonoBehaviour its own generic StateMachine keyed by T and passes registration, state
 * changes and per-frame updates through to it. Subclasses register their states and choose a first
 * state in Awake or Start, then call UpdateStateMachine from Update.
 */
using UnityEngine;

public abstract class MonoBehaviourWithFSM<T> : MonoBehaviour
{
    private StateMachine<T> _stateMachine;

    protected MonoBehaviourWithFSM(string stateMachineName, bool debugMode)
    {
        // The machine is created in the constructor, so it exists before any Unity callback
        // registers states. Surrounding spaces in the name are trimmed.
        _stateMachine = new StateMachine<T>(stateMachineName.Trim(), debugMode);
    }

    // FSM 상태를  변경한다.
    public void ChangeState(T stateName)
    {
        _stateMachine.ChangeState(stateName);
    }

    // FSM 상태를 등록한다.
    public void RegisterState(T stateName, string stateNameString, StateBase<T> stateBase)
    {
        _stateMachine.RegisterState(stateName, stateBase, stateNameString);
    }

    // FSM 상태를 등록한다.
    public void RegisterState(T stateName, StateBase<T> stateBase, string stateNameString)
    {
        _stateMachine.RegisterState(stateName, stateBase, stateNameString);
    }

    // FSM 상태를 등록해제한다.
    public void UnregisterState(T stateName)
    {
        _stateMachine.UnregisterState(stateName);
    }

    // FSM을 매Frame마다 업데이트를 한다.
    public void UpdateStateMachine()
    {
        _stateMachine.Update();
    }
}

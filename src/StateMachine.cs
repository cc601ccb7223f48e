/*
 * Keyed state machine: states are registered under a key with a display name. ChangeState exits
 * the current state and enters the new one, and Update forwards each call to the current state, if
 * there is one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the registered states by key and runs the current one.
/// </summary>
public class StateMachine<T>
{
    private string _name;
    private bool _debugMode;
    private Dictionary<T, StateBase<T>> _states = new Dictionary<T, StateBase<T>>();
    private Dictionary<T, string> _stateNames = new Dictionary<T, string>();
    private StateBase<T> _currentState;

    public StateMachine(string name, bool debugMode)
    {
        _name = name;
        _debugMode = debugMode;
    }

    public void RegisterState(T stateName, StateBase<T> stateBase, string stateNameString)
    {
        // Registering an existing key replaces its state and name without calling Exit; if that
        // state was current, _currentState keeps the old object until the next ChangeState.
        _states[stateName] = stateBase;
        _stateNames[stateName] = stateNameString;
    }

    public void UnregisterState(T stateName)
    {
        _states.Remove(stateName);
        _stateNames.Remove(stateName);
    }

    // 현재 상태를 빠져나와 지정된 상태로 들어간다.
    public void ChangeState(T stateName)
    {
        // Looked up first, so an unregistered key throws KeyNotFoundException before the current
        // state is exited.
        StateBase<T> next = _states[stateName];
        if (_debugMode)
        {
            Debug.Log(string.Format("[{0}] ChangeState: {1}", _name, _stateNames[stateName]));
        }
        // The first change has no state to exit. A change to the current key exits that state and
        // enters it again.
        if (_currentState != null)
        {
            _currentState.Exit();
        }
        _currentState = next;
        _currentState.Enter();
    }

    public void Update()
    {
        if (_currentState != null)
        {
            _currentState.Update();
        }
    }
}

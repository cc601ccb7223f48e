using UnityEngine;

/// <summary>
/// Base of the player states: each acts on the player through its IPlayerMove.
/// </summary>
public abstract class PlayerStateBase : StateBase<PlayerStateKind> {
    protected IPlayerMove _playerMove;

    public PlayerStateBase( IPlayerMove playerMove ) {
        _playerMove = playerMove;
    }
}

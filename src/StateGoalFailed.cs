/*
 * Failed ending: entry marks the game over on PlayerEntity, plays the failure music and switches
 * the stage UI to Failed.
 */
using UnityEngine;

public class StateGoalFailed : PlayerStateBase {
    public StateGoalFailed( IPlayerMove gameObject ):base( gameObject ) {

    }

    public override void Enter() {
        PlayerEntity.Instance.IsGameOver = true;
        _playerMove.PlayFailedBGM();
        _playerMove.UIManagerChangeState( SUIMStateConstants.Failed );
    }

    public override void Exit() {
    }

    public override void Update() {
    }
}

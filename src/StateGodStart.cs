using UnityEngine;

public class StateGodStart : PlayerStateBase {
    public StateGodStart( IPlayerMove gameObject ):base( gameObject ) {

    }

    /// <summary>
    /// The super drink: GodMode status makes PlayerEntity count the god time down and call ToNormal.
    /// </summary>
    public override void Enter() {
        PlayerEntity.Instance.Status = PlayerStatus.GodMode;
        _playerMove.PlayGodModeBGM();
        EffectControlModule.Instance.StartEffect((uint)EffectControlTable.EffectTypes.GodMode);
    }

    public override void Exit() {
    }

    public override void Update() {
        _playerMove.ToGodIdle();
    }
}

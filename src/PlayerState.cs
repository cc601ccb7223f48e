/// <summary>
/// The player's animations; the order must match PlayerAnimation._animNames.
/// </summary>
public enum PlayerState {
    None,
    IdleA,
    ImpactA,
    WalkA,
    Running,
    IdleB,
    WalkB,
    ImpactB,
    DeathA,
    DeathB,
    Cure,
    GodIdle,
    GodWalk
}

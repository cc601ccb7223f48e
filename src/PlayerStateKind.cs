/// <summary>
/// The states that PlayerMove registers in its state machine.
/// </summary>
public enum PlayerStateKind {
    Start,
    Normal,
    IdleA,
    WalkA,
    Running,
    ImpactA,
    ImpactB,
    IdleB,
    WalkB,
    Cure,
    DeathA,
    DeathB,
    GodStart,
    GodIdle,
    GodWalk,
    GoalFailed,
    GoalSuccess
}

/// <summary>
/// What the player is doing; PlayerEntity.MoveSpeed and Update read it.
/// </summary>
public enum PlayerStatus {
    Normal,
    Critical,
    Running,
    GodMode,
    Cure,
    Dead
}

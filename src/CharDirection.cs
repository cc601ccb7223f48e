/// <summary>
/// Facing of a character on screen, shared by the player and the enemies.
/// </summary>
public enum CharDirection {
    None,
    North,
    East,
    West,
    South
}

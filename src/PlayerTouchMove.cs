/// <summary>
/// The mover PlayerEntityUpdater falls back to when the object has no PlayerMove of its own.
/// </summary>
public class PlayerTouchMove : PlayerMove {
}

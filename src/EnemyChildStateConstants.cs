// EnemyChild의 FSM 상태
public enum EnemyChildStateConstants
{
    Begin,
    Idle,
    Follow,
    Separation
}

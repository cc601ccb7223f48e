// EnemyWander의 FSM 상태
public enum EWStateConstants
{
    Start,
    ActionSelect,
    Tasking,
    Idle
}

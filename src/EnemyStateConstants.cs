// EnemyWalk의 FSM 상태
public enum EnemyStateConstants
{
    Start,
    Walk
}

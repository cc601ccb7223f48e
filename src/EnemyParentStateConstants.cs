// EnemyParent의 FSM 상태
public enum EnemyParentStateConstants
{
    Begin,
    Walk,
    Idle
}

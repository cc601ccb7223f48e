// EnemyQuicklyMove의 FSM 상태
public enum EQMStateConstants
{
    Start,
    Walk,
    Idle,
    Return
}

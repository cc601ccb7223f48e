// 적군 애니메이션 상태
public enum EnemyStatus
{
    Idle,
    Walk
}

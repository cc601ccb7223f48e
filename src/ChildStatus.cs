// EnemyChild와 EnemyParent 사이의 거리 판정
public enum ChildStatus
{
    TooNear,
    Suitable,
    TooFar
}

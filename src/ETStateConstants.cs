// EnemyTrace의 FSM 상태
public enum ETStateConstants
{
    Start,
    Walk,
    Detected,
    Trace,
    Return
}

using UnityEngine;

// 지정된 경로를 따라 이동한다.
[AddComponentMenu("Quadelin/Enemy Walk")]
[RequireComponent(typeof(iMoveEx))]
public class EnemyWalk : MonoBehaviourForEnemy<EnemyStateConstants>
{
    // waypoint의 정보를 포함한 PathManager이다.
    public PathManager _path;

    // 움직임을 경로를 따라 움직일지
    public bool _moveToPath = true;
    // 현재 위치에서 경로에 가장 가까운 경로를 찾아 이동할지
    public bool _moveToNearPoint = true;
    // 스피드 
    public float _speed = 1.0f;

    public EnemyWalk()
        : base("EnemyWalk", false)
    {
    }

    private void Awake()
    {
        Initialize();
    }

    private void Start()
    {
        RegisterState(EnemyStateConstants.Walk, "Walk", new EnemyWalkState(gameObject));
        RegisterState(EnemyStateConstants.Start, "Start", new EnemyWalkStartState(gameObject));
        // Starts directly in Walk; the registered Start state is never entered here.
        ChangeState(EnemyStateConstants.Walk);
    }

    private void Update()
    {
        UpdateStateMachine();
        if (DoGetDirectionFromPostion())
        {
            PlayAnimation(_prevStatus);
        }
    }
}

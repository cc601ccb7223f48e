using UnityEngine;

// 적군의 역할은 EnemyParent, EnemyChild로 나누어 진다.
// 본 클래스는 EnemyParent이며, PathManager에 등록된 경로를 순회하고,
// EnemyChild는 그 이동을 따라간다.
public class EnemyParent : MonoBehaviourForEnemy<EnemyParentStateConstants>
{
    // waypoint의 정보를 포함한 PathManager이다.
    public PathManager _path;
    // 본 오브젝트의 이동을 책임을 맡는다.
    private iMoveEx _iMove;
    // 움직임을 경로를 따라 움직일지
    public bool _moveToPath = true;
    // 현재 위치에서 경로에 가장 가까운 경로를 찾아 이동할지
    public bool _moveToNearPoint = true;
    // 스피드 
    public float _speed = 1.0f;

    /// <summary>
    /// The state machine name is passed with debug mode off.
    /// </summary>
    public EnemyParent()
        : base("EnemyParent", false)
    {
    }

    private void Start()
    {
        Initialize();
        _iMove = GetComponent<iMoveEx>();

        RegisterState(EnemyParentStateConstants.Walk, new EnemyParentWalkState(gameObject), "Walk");
        RegisterState(EnemyParentStateConstants.Idle, new EnemyParentIdleState(gameObject), "Idle");
        RegisterState(EnemyParentStateConstants.Begin, new EnemyParentBeginState(gameObject), "Begin");
        // Begin is entered only after every state is registered, because ChangeState looks the
        // state up in the machine.
        ChangeState(EnemyParentStateConstants.Begin);
    }

    private void Update()
    {
        UpdateStateMachine();
        // The sprite faces its direction of travel; a new animation plays only on frames when the
        // position changed.
        if (DoGetDirectionFromPostion())
        {
            PlayAnimation(_prevStatus);
        }
    }

    // 경로 이동을 시작한다.
    public void MoveStart()
    {
        // The iMoveEx settings are copied just before each start, so Inspector changes take effect
        // on the next MoveStart.
        _iMove.moveToPath = _moveToPath;
        _iMove.speed = _speed;
        _iMove.SetPath(_path);
        _iMove.moveToNearPoint = _moveToNearPoint;
        // The same flag is given as a field and as an argument.
        _iMove.StartMove(_moveToNearPoint);
    }

    // 경로 이동을 정지한다.
    public void MoveStop()
    {
        _iMove.Stop();
    }

    // 경로의 끝에 닿으면 잠시 쉰다.
    private void OnReached()
    {
        ChangeState(EnemyParentStateConstants.Idle);
    }
}

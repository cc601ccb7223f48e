using UnityEngine;

// waypoint로 정해진 곳을 무작위로 이동한다.
[RequireComponent(typeof(iMoveEx))]
[AddComponentMenu("Quadelin/Enemy Move")]
public class EnemyWander : MonoBehaviourForEnemy<EWStateConstants>
{
    // 무작위 경로를 등록할 부모 오브젝트
    public GameObject _waypoinManager;
    // 무작위로 선택되는 경로배열들 
    public PathManager[] _pathContainers;

    // 움직임을 경로를 따라 움직일지
    public bool _moveToPath = true;
    // 현재 위치에서 경로에 가장 가까운 경로를 찾아 이동할지
    public bool _moveToNearPoint = true;
    // 스피드 
    public float _speed = 1.0f;

    public EnemyWander()
        : base("EnemyMove", false)
    {
    }

    public PathManager[] PathContainers
    {
        get
        {
            return _pathContainers;
        }
        set
        {
            _pathContainers = value;
        }
    }

    private void Awake()
    {
        // Collects PathManagers from every child of the manager, so anything assigned in the
        // Inspector is overwritten; a missing manager throws.
        _pathContainers = _waypoinManager.GetComponentsInChildren<PathManager>();
        Initialize();
    }

    private void Start()
    {
        _sprite = GetComponentInChildren<PackedSprite>();
        RegisterState(EWStateConstants.ActionSelect, "ActionSelect", new EnemyWanderActionSelectState(gameObject));
        RegisterState(EWStateConstants.Tasking, "Tasking", new EnemyWanderTaskingState(gameObject));
        RegisterState(EWStateConstants.Idle, "Idle", new EnemyWanderIdleState(gameObject));
        RegisterState(EWStateConstants.Start, "Start", new EnemyWanderStartState(gameObject));
        // Wandering starts by choosing an action.
        ChangeState(EWStateConstants.ActionSelect);
    }

    private void Update()
    {
        UpdateStateMachine();
        if (DoGetDirectionFromPostion())
        {
            PlayAnimation(_prevStatus);
        }
    }

    // 경로의 끝에 닿으면 다음 행동을 고른다.
    private void OnReached()
    {
        ChangeState(EWStateConstants.ActionSelect);
    }
}

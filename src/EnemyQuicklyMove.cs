using UnityEngine;

// 지정한 경로를 순회하며 일정거리내에 들어오면 추적을 한다.
[RequireComponent(typeof(iMoveEx))]
[AddComponentMenu("Quadelin/Enemy Quickly Move")]
public class EnemyQuicklyMove : MonoBehaviourForEnemy<EQMStateConstants>
{
    // 충돌 감지용
    public EnemyTrigger _enemyTrigger;
    // 추적 시작의 이펙트 처리용
    public GameObject _foundEffect;
    // waypoint의 정보를 포함한 PathManager이다.
    public PathManager _path;
    // 본 오브젝트가 경로를 탐색하기 전에 최초 위치를 저장한다.
    public Vector3 _returnPosition;
    public iMoveEx _iMove;
    // 추적 대상(플레이어를 대상임)
    public Transform _target;
    // 추적 시작 범위
    public float _watchRange;
    // 추적 시작 범위를 계산하기 위한 임이의 값
    private float _sqrDistance;
    // 추적 중인지?
    private bool _isTracing;
    private const float LimitTime = 0.5f;
    // LimitTime 마다 한번씩 객체감지를 수행한다.
    private float _elapsedTime;

    // 움직임을 경로를 따라 움직일지
    public bool _moveToPath = true;
    // 현재 위치에서 경로에 가장 가까운 경로를 찾아 이동할지
    public bool _moveToNearPoint = true;
    // 스피드 
    public float _speed = 1.0f;

    // 객체 감지를 위한 원점좌표
    private Vector2 _originPos = Vector2.zero;
    // 객체 감지를 위한 타겟의 좌표
    private Vector2 _targetPos = (Vector2)Vector3.zero;

    public EnemyQuicklyMove()
        : base("Enemy Quickly Move", false)
    {
    }

    public bool IsTracing
    {
        get
        {
            return _isTracing;
        }
        set
        {
            _isTracing = value;
        }
    }

    private void Awake()
    {
        Initialize();
        // Runs in Awake so the impact callback is set before any collision; a missing child
        // EnemyTrigger throws here.
        _enemyTrigger = GetComponentInChildren<EnemyTrigger>();
        // Assigning with = replaces any other listener on the delegate.
        _enemyTrigger.OnPlayerImpacted = OnPlayerImpacted;
        _sprite = GetComponentInChildren<PackedSprite>();
    }

    private void OnPlayerImpacted()
    {
        // Hitting the player makes this enemy go back through the Return state.
        ChangeState(EQMStateConstants.Return);
    }

    private void Start()
    {
        _target = GameObject.Find(PlayerMove.PlayerName).transform;
        _iMove = GetComponent<iMoveEx>();
        // The first detection check happens after LimitTime, not on the first frame.
        _elapsedTime = LimitTime;

        RegisterState(EQMStateConstants.Walk, "Walk", new EnemyQMWalkState(gameObject));
        RegisterState(EQMStateConstants.Start, "Start", new EnemyQMStartState(gameObject));
        RegisterState(EQMStateConstants.Return, "Return", new EnemyQMReturnState(gameObject));
        RegisterState(EQMStateConstants.Idle, "Idle", new EnemyQMIdleState(gameObject));
        ChangeState(EQMStateConstants.Start);
    }

    private void Update()
    {
        UpdateStateMachine();
        // Facing follows travel when the enemy moved this frame, and otherwise turns toward the
        // player.
        if (DoGetDirectionFromPostion())
        {
            PlayAnimation(_prevStatus);
        }
        else if (GetDirectionToTarget())
        {
            PlayAnimation(_direction, _prevStatus);
        }

        _elapsedTime -= Time.deltaTime;
        // Detection runs every 0.5 seconds while not tracing; the timer keeps counting down during
        // tracing, so detection may run on the first frame after tracing ends.
        if (!IsTracing && _elapsedTime <= 0f)
        {
            if (DetectingTarget())
            {
                // Detection here moves the enemy into Walk.
                ChangeState(EQMStateConstants.Walk);
            }
            _elapsedTime += LimitTime;
        }
    }

    // 해당 FSM에서 하위 FSM격인 iMoveEx을 시작시킨다.
    public void MoveStart()
    {
        _iMove.moveToPath = _moveToPath;
        _iMove.speed = _speed;
        _iMove.SetPath(_path);
        _iMove.moveToNearPoint = _moveToNearPoint;
        _iMove.StartMove(_moveToNearPoint);
    }

    // 해당 FSM에서 하위 FSM격인 iMoveEx을 중지시킨다.
    public void MoveStop()
    {
        _iMove.Stop();
    }

    // 해당 신호를 받으면 목표 지점으로 이동이 완료 됨(모션 분기용)
    private void OnReached()
    {
        Debug.LogWarning("OnReached");
        ChangeState(EQMStateConstants.Idle);
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, _watchRange);
    }

    // 객체가 있는지 없는지 확인한다.
    public bool DetectingTarget()
    {
        _originPos.x = transform.position.x;
        _originPos.y = transform.position.y;

        _targetPos.x = _target.position.x;
        _targetPos.y = _target.position.y;

        // Only x and y count, so a player at a different depth is still found. For example a range
        // of 3 finds a target at (2, 2), since 8 is at most 9.
        Vector2 delta = _targetPos - _originPos;
        _sqrDistance = (delta.x * delta.x) + (delta.y * delta.y);
        // A target exactly on the range edge counts as found.
        return _watchRange * _watchRange >= _sqrDistance;
    }

    // 목표 오브젝트의 방향을 찾는다.
    public bool GetDirectionToTarget()
    {
        Vector3 delta = _target.position - transform.position;
        if (delta.x >= 0f && delta.y >= 0f)
        {
            _direction = CharDirection.East;
        }
        else if (delta.x < 0f && delta.y >= 0f)
        {
            _direction = CharDirection.North;
        }
        else if (delta.x < 0f && delta.y < 0f)
        {
            _direction = CharDirection.West;
        }
        else
        {
            _direction = CharDirection.South;
        }

        if (_prevDirection == _direction)
        {
            return false;
        }
        return true;
    }
}

using UnityEngine;

// 지정한 경로를 순회하며 일정거리내에 들어오면 추적을 한다.
[AddComponentMenu("Quadelin/Enemy Trace")]
[RequireComponent(typeof(iMoveEx))]
public class EnemyTrace : MonoBehaviourForEnemy<ETStateConstants>
{
    // 충돌 감지용
    public EnemyTrigger _enemyTrigger;
    // 추적 시작의 이펙트 처리용
    public ParticleSystem _particleSystem;
    // waypoint의 정보를 포함한 PathManager이다.
    public PathManager _path;
    // 추적 대상(플레이어를 대상임)
    public Transform _target;
    // 추적 시작 범위
    public float _watchRange;
    // 추적 시작 범위를 계산하기 위한 임이의 값
    private float _sqrDistance;
    // 추적 중인지?
    private bool _isTracing;
    /// <summary>
    /// Public and changeable in the Inspector, unlike the constant in EnemyQuicklyMove.
    /// </summary>
    public float LimitTime = 1f;
    // LimitTime 마다 한번씩 객체감지를 수행한다.
    private float _elapsedTime;

    // 움직임을 경로를 따라 움직일지
    public bool _moveToPath = true;
    // 현재 위치에서 경로에 가장 가까운 경로를 찾아 이동할지
    public bool _moveToNearPoint = true;
    // 스피드 
    public float _speed = 1.0f;

    // 경로를 이용한 이동이 아닌 단방향으로 이동하기 위한 Position값
    private Vector3 _position = Vector3.zero;

    // 객체 감지를 위한 원점좌표
    private Vector2 _originPos = Vector2.zero;
    // 객체 감지를 위한 타겟의 좌표
    private Vector2 _targetPos = (Vector2)Vector3.zero;

    public EnemyTrace()
        : base("Enemy Trace", true)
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
        _enemyTrigger = GetComponentInChildren<EnemyTrigger>();
        _enemyTrigger.OnPlayerImpacted = OnPlayerImpacted;
        // The particle object is found once here and switched on or off later through
        // ActivateParticleSystem.
        _particleSystem = GetComponentInChildren<ParticleSystem>();
    }

    private void OnPlayerImpacted()
    {
        ChangeState(ETStateConstants.Return);
    }

    private void Start()
    {
        // _sprite was already set by Initialize in Awake, and is set again here.
        _sprite = GetComponentInChildren<PackedSprite>();
        _target = GameObject.Find(PlayerMove.PlayerName).transform;
        _elapsedTime = LimitTime;

        RegisterState(ETStateConstants.Walk, "Walk", new EnemyTraceWalkState(gameObject));
        RegisterState(ETStateConstants.Start, "Start", new EnemyTraceStartState(gameObject));
        RegisterState(ETStateConstants.Detected, "Detected", new EnemyTraceDetectedState(gameObject));
        RegisterState(ETStateConstants.Trace, "Trace", new EnemyTraceState(gameObject));
        RegisterState(ETStateConstants.Return, "Return", new EnemyTraceReturnState(gameObject));
        ChangeState(ETStateConstants.Start);
    }

    private void Update()
    {
        UpdateStateMachine();
        if (DoGetDirectionFromPostion())
        {
            PlayAnimation(_prevStatus);
        }

        _elapsedTime -= Time.deltaTime;
        // Detection goes to Detected, not straight into Trace.
        if (!IsTracing && _elapsedTime <= 0f)
        {
            if (DetectingTarget())
            {
                ChangeState(ETStateConstants.Detected);
            }
            _elapsedTime += LimitTime;
        }
    }

    // 타겟이 있는 위치로 이동한다.
    public void MoveToTarget()
    {
        _position = _target.transform.position;
        // The target position is read once, so the move heads for where the player was when it was
        // called.
        _position.z = transform.position.z;
        iTween.MoveTo(gameObject, iTween.Hash("position", _position, "speed", _speed, "easetype", "linear"));
    }
	
    // 해당 신호를 받으면 목표 지점으로 이동이 완료 됨(모션 분기용)
    private void OnReached()
    {
        // Reaching the target sends the enemy back to walking its path.
        ChangeState(ETStateConstants.Walk);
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

        Vector2 delta = _targetPos - _originPos;
        _sqrDistance = (delta.x * delta.x) + (delta.y * delta.y);
        return _watchRange * _watchRange >= _sqrDistance;
    }

    // ParticleSystem을 활성화/비활성화한다.
    public void ActivateParticleSystem(bool actiavted)
    {
        // Uses the legacy active flag, which applies to this object only and not its children.
        _particleSystem.gameObject.active = actiavted;
    }
}

using UnityEngine;

// 적군의 역할은 EnemyParent, EnemyChild로 나누어 진다.
// 본 클래스는 EnemyChild이며, EnemyParent와 유사한 위치에서 이동을 계속한다.
public class EnemyChild : MonoBehaviourForEnemy<EnemyChildStateConstants>
{
    // waypoint의 정보를 포함한 PathManager이다.
    public PathManager _path;
    // 부모 오브젝트
    public EnemyParent _parentBoid;
    // 이 거리 이하이면 부모와 너무 가까운 것으로 판단한다.
    public float _nearDistance;
    // 이 거리를 넘으면 부모와 너무 먼 것으로 판단한다.
    public float _farDistance;
    // 자신(Child)과 부모(Parent) 사이의 거리가 너무 멀거나 가까운지를 판단한다.
    public ChildStatus _childStatus;
    // 업데이트 갱신 시간
    private float _elapsedTime;
    // 부모와의 거리 갱신 주기(초)
    private const float LimitTime = 1f;
    // 움직임을 경로를 따라 움직일지
    public bool _moveToPath = true;
    // 현재 위치에서 경로에 가장 가까운 경로를 찾아 이동할지
    public bool _moveToNearPoint = true;
    // 스피드 
    public float _speed = 1.0f;

    // EnemyChild과 EnemyParent와 방향값을 계산하기 위한 임시 변수.
    private Vector2 _between = Vector2.zero;

    // EnemyChild와 EnemyParent간의 무조건 이동 처리를 위한 Position값
    private Vector3 _position = Vector3.zero;

    public EnemyChild()
        : base("Enemy Child", true)
    {
    }

    private void Start()
    {
        Initialize();

        if (_parentBoid == null)
        {
            Debug.LogError("This must referenced EnemyParent!");
            Debug.Break();
        }

        RegisterState(EnemyChildStateConstants.Separation, new EnemyChildSeparationState(gameObject), "Separation");
        RegisterState(EnemyChildStateConstants.Follow, new EnemyChildFollowState(gameObject), "Follow");
        RegisterState(EnemyChildStateConstants.Idle, new EnemyChildIdleState(gameObject), "Idle");
        RegisterState(EnemyChildStateConstants.Begin, new EnemyChildBeginState(gameObject), "Begin");
        ChangeState(EnemyChildStateConstants.Begin);
    }

    private void Update()
    {
        // The timer counts down; adding the period back rather than resetting it keeps the checks
        // on a steady one-second grid.
        _elapsedTime -= Time.deltaTime;
        UpdateStateMachine();
        if (_elapsedTime <= 0f)
        {
            UpdateChildStatus();
            // This adds a literal 1 instead of LimitTime, so changing LimitTime does not change
            // this period.
            _elapsedTime += 1f;
        }

        if (DoGetDirectionFromPostion())
        {
            PlayAnimation(_prevStatus);
        }
    }

    // 일정시간마다 자신과 부모간의 사이의 거리를 측정한다.
    private void UpdateChildStatus()
    {
        Vector3 parentPosition = _parentBoid.transform.position;
        _between.x = parentPosition.x - transform.position.x;
        _between.y = parentPosition.y - transform.position.y;
        float sqrMagnitude = _between.sqrMagnitude;

        // Squared distances are compared so no square root is needed; exactly _nearDistance counts
        // as TooNear and exactly _farDistance as Suitable.
        if (sqrMagnitude <= (_nearDistance * _nearDistance))
        {
            _childStatus = ChildStatus.TooNear;
        }
        else if (sqrMagnitude > (_farDistance * _farDistance))
        {
            _childStatus = ChildStatus.TooFar;
        }
        else
        {
            _childStatus = ChildStatus.Suitable;
        }
    }

    // 부모 오브젝트로 이동한다.
    public void MoveToParent()
    {
        _position = _parentBoid.transform.position;
        // Keeping this object's own z holds its draw depth while it moves toward the parent's x
        // and y.
        _position.z = transform.position.z;
        // iTween speed is in units per second, so the time taken grows with the distance to the
        // parent.
        iTween.MoveTo(gameObject, iTween.Hash("position", _position, "speed", _speed, "easetype", "linear"));
    }

    // 이동을 중지한다.
    public void MoveStop()
    {
        iTween.Stop(gameObject);
    }

    // 부모 방향을 바라보도록 애니메이션을 갱신한다.
    public void Forward()
    {
        if (GetDirectionToTarget())
        {
            PlayAnimation(_direction, _prevStatus);
        }
    }

    // 목표 오브젝트의 방향을 찾는다.
    public bool GetDirectionToTarget()
    {
        Vector3 delta = _parentBoid.transform.position - transform.position;
        // Quadrant mapping: up-right is East, up-left North, down-left West, down-right South; a
        // zero component counts as positive.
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

        // Returns true only when the facing differs from the last one played.
        if (_prevDirection == _direction)
        {
            return false;
        }
        return true;
    }
}

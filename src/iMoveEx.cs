using UnityEngine;

// PathManager의 waypoint들을 x, y로 순회한다.
public class iMoveEx : MonoBehaviour
{
    // 첫 waypoint까지 걸어갈지(false이면 그 자리에 놓인다)
    public bool moveToPath = true;
    // 초당 이동 거리
    public float speed = 1.0f;
    // 현재 위치에서 가장 가까운 waypoint부터 시작할지
    public bool moveToNearPoint = true;

    private Transform[] _waypoints;
    private int _index;
    private bool _moving;

    public void SetPath(PathManager path)
    {
        _waypoints = path.waypoints;
    }

    // 이동을 시작한다. nearPoint이면 가장 가까운 waypoint부터 간다.
    public void StartMove(bool nearPoint)
    {
        moveToNearPoint = nearPoint;
        _index = 0;
        if (moveToNearPoint)
        {
            for (int i = 1; i < _waypoints.Length; i++)
            {
                if (SqrDistanceTo(i) < SqrDistanceTo(_index))
                {
                    _index = i;
                }
            }
        }
        if (!moveToPath)
        {
            transform.position = PointOf(_index);
        }
        // Standing on the start point already, it heads for the next one, so a restart on the
        // last point does not count as reaching it again.
        if (PointOf(_index) == transform.position)
        {
            _index = (_index + 1) % _waypoints.Length;
        }
        _moving = true;
    }

    public void Stop()
    {
        _moving = false;
    }

    private void Update()
    {
        if (!_moving)
        {
            return;
        }
        Vector3 target = PointOf(_index);
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position != target)
        {
            return;
        }
        bool reachedLast = _index == _waypoints.Length - 1;
        _index = (_index + 1) % _waypoints.Length;
        // Sent last: a receiver may restart or stop the move.
        if (reachedLast)
        {
            gameObject.SendMessage("OnReached", SendMessageOptions.DontRequireReceiver);
        }
    }

    // waypoint의 x, y에 자신의 z를 더한 위치
    private Vector3 PointOf(int index)
    {
        Vector3 point = _waypoints[index].position;
        point.z = transform.position.z;
        return point;
    }

    private float SqrDistanceTo(int index)
    {
        return (PointOf(index) - transform.position).sqrMagnitude;
    }
}

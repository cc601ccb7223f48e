/*
 * Pushes a Player-tagged object away from this enemy when a trigger or collision touches it,
 * unless the player is not collidable or is in GodMode. A hit notifies the player through the
 * "ToImpactA" message and then the optional OnPlayerImpacted callback, which EnemyQuicklyMove and
 * EnemyTrace use to switch their state machine to Return.
 */
using UnityEngine;

// 객체간의 Collision을 체크하기 위한 클래스.
public class EnemyTrigger : MonoBehaviour
{
    // 충돌 이벤트
    public delegate void OnPlayerImpactedDelegate();
    /// <summary>
    /// Stays null until an owner assigns it, so each hit path checks it before calling.
    /// </summary>
    public OnPlayerImpactedDelegate OnPlayerImpacted;

    public float _impactPower = 100f;

    private Vector3 _importVector = Vector3.zero;
    private Vector3 _impactPosition = Vector3.zero;
	
	void Start()
    {
	
	}
	
	void Update()
    {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            if (PlayerEntity.Instance.IsCollidable)
            {
                Debug.LogWarning("충돌Trigger");
                // The push points from the enemy to the player and is not normalized, so its
                // strength grows with distance: a player 2 units to the right gets (2,0,0) × 100 =
                // (200,0,0).
                _importVector = col.transform.position - transform.position;
                _importVector.z = 0;
                _impactPosition = col.transform.position;
                // In GodMode the positions are still recorded, but there is no force, count,
                // message or callback.
                if (PlayerEntity.Instance.Status == PlayerStatus.GodMode)
                    return;
                col.rigidbody.AddForce(_importVector * _impactPower);
                PlayerEntity.Instance.CrashCount += 1;
                col.SendMessage("ToImpactA");
                if (OnPlayerImpacted != null)
                {
                    // This runs after the force and the message, so the owner's state change sees
                    // the player already pushed.
                    OnPlayerImpacted();
                }
            }
            else
            {
                Debug.LogWarning("Is not collidable player");
            }
        }
    }

    // 객체간의 충돌. 에초에 충돌체였으면...
    void OnCollisionEnter(Collision col)
    {
        // Same as the trigger path, except that this path does not increase CrashCount.
        if (col.gameObject.tag == "Player")
        {
            if (PlayerEntity.Instance.IsCollidable)
            {
                Debug.LogWarning("충돌Collision");
                _importVector = col.transform.position - transform.position;
                _importVector.z = 0;
                _impactPosition = col.transform.position;
                if (PlayerEntity.Instance.Status == PlayerStatus.GodMode)
                    return;
                col.rigidbody.AddForce(_importVector * _impactPower);
                col.gameObject.SendMessage("ToImpactA");
                if (OnPlayerImpacted != null)
                {
                    OnPlayerImpacted();
                }
            }
            else
            {
                Debug.LogWarning("Is not collidable player");
            }
        }
    }
}

using UnityEngine;

[RequireComponent(typeof (Rigidbody))]
public class SidewayCollision : MonoBehaviour {
    /// <summary>
    /// Unity calls this only by name; OnCollision with a Collider is not one of its message
    /// signatures.
    /// </summary>
    void OnCollision(Collider col) {
        rigidbody.velocity = Vector3.zero;
    }
}

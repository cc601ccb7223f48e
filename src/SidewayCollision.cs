/*
 * Sets this body's velocity to zero whenever it starts touching a collider.
 */
using UnityEngine;

[RequireComponent(typeof (Rigidbody))]
public class SidewayCollision : MonoBehaviour {
    void OnCollisionEnter(Collision col) {
        rigidbody.velocity = Vector3.zero;
    }
}

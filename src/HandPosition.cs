/*
 * At Start, puts the object at the _position pair with z set to 0.
 */
using UnityEngine;

public class HandPosition : MonoBehaviour {
    public Vector2 _position = new Vector2(3.765798f, 2.836764f);

    void Start()
    {
        transform.position = new Vector3(_position.x, _position.y, 0.0f);
    }

    void Update()
    {
    }  
}

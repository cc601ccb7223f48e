/*
 * Moves the object each frame along a path driven by _progress, which climbs 0.01 each second and
 * wraps past 1. The angle of 360·_progress degrees feeds squared cosine and sine. Because cos² +
 * sin² = 1, the point slides back and forth on a straight segment rather than going round. Circle
 * instead places the object on a ring of _radius around the same origin.
 */
using UnityEngine;

public class HandRotate : MonoBehaviour
{
    public float _progress = 0.0f;
    public float _radius = 0.4f;
    public float _xOrigin = 0.85f;
    public float _yOrigin = 0.2f;
    private Vector3 _position = Vector3.zero;
    private GUITexture _handImage;
    public float _a = 1.0f;
    public float _b = 2.0f;
    private float _oneTime = 1.0f;

    void Start()
    {
        _handImage = GetComponent<GUITexture>() as GUITexture;
    }

    void Update()
    {
        _oneTime -= Time.deltaTime;

        if (_oneTime <= 0.0f)
        {
            //rotate
            _progress += 0.01f;
            if (_progress >= 1.0f)
                _progress--;

            // Adding the second back keeps the leftover time. At 0.01 per second, a full cycle
            // takes 100 seconds.
            _oneTime += 1.0f;
        }

        // Example with the defaults: _progress 0.25 gives 90°, cos 0 and sin 1, so x = 0.85 and y
        // = 0.2 + 1·4 = 4.2; at _progress 0 the point is (1.85, 0.2).
        float angle = 360.0f * _progress * Mathf.Deg2Rad;

        float cos = Mathf.Cos(angle);
        float sin = Mathf.Sin(angle);

        float x = (_xOrigin + (cos * cos) * _a * _a);
        float y = (_yOrigin + (sin * sin) * _b * _b);

        _position.x = x;
        _position.y = y;
        _position.z = 1.0f;
        transform.position = _position;
    }

    private void Circle()
    {
        float angle = 360.0f * _progress * Mathf.Deg2Rad;

        float x = (_xOrigin + (Mathf.Cos(angle) * _radius));
        float y = (_yOrigin + (Mathf.Sin(angle) * _radius));

        _position.x = x;
        _position.y = y;
        _position.z = 1.0f;
        transform.position = _position;
    }
}

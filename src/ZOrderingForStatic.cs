/*
 * Sets z from y once at Start, using the same layer offsets and formula as ZOrdering, so later
 * moves leave z unchanged.
 */
using System;
using UnityEngine;

[AddComponentMenu("Quadelin/Z Ordering For Static Object")]
/// <summary>
/// Static object is iteration only once
/// </summary>
public class ZOrderingForStatic : MonoBehaviour
{
    public ZLayer _zLayer = ZLayer.None;
    private float _a = 0.1f;
    private float _b = 0.1f;
    public float _yIntercept = 0.1f;

    private Vector3 _position = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        ZLayerOrder();
        ZOrderOnce();
    }

    private void ZLayerOrder()
    {
        // Background gets −10, Player and Object get 0.1, and Vehicle gets 0.5; other layers keep
        // the inspector value.
        switch (_zLayer)
        {
            case ZLayer.Background:
                _yIntercept = -10.0f;
                break;
            case ZLayer.Player:
            case ZLayer.Object:
                _yIntercept = 0.1f;
                break;
            case ZLayer.Vehicle:
                _yIntercept = 0.5f;
                break;
        }
    }

    private void ZOrderOnce()
    {
        _position = transform.position;
        // Example: y = 3 on the Vehicle layer gives z = 2.5.
        _position.z = (_position.y - _yIntercept) * _a / _b;
        transform.position = _position;
    }
}

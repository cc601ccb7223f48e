/*
 * Each time the object is enabled, resets and enables its TweenPosition so the tween plays again
 * from the start.
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Tween Position Activator")]
public class TweenPositionActivator : MonoBehaviour
{
    private TweenPosition _tweenPosition;

    void Start()
    {
        _tweenPosition = GetComponent<TweenPosition>() as TweenPosition;
    }

    void OnEnable()
    {
        // Fetched again here because OnEnable runs before Start on the first activation.
        _tweenPosition = GetComponent<TweenPosition>() as TweenPosition;
        _tweenPosition.Reset();
        _tweenPosition.enabled = true;
    }
}

/*
 * Restarts both the TweenPosition and the TweenScale on this object each time it is enabled, by
 * resetting and turning on each one.
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Tween Position Activator")]
public class TweenActivator : MonoBehaviour
{
    private TweenPosition _tweenPosition;
    private TweenScale _tweenScale;

    void Start()
    {
        _tweenPosition = GetComponent<TweenPosition>() as TweenPosition;
        _tweenScale = GetComponent<TweenScale>() as TweenScale;
    }

    /// <summary>
    /// OnEnable runs before Start on the first activation, so the components are fetched here again
    /// rather than taken from the fields Start sets.
    /// </summary>
    void OnEnable()
    {
        _tweenPosition = GetComponent<TweenPosition>() as TweenPosition;
        _tweenPosition.Reset();
        _tweenPosition.enabled = true;
        _tweenScale = GetComponent<TweenScale>() as TweenScale;
        _tweenScale.Reset();
        _tweenScale.enabled = true;
    }
}

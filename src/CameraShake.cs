/*
 * Registers itself in the static Instance at Start; Punch runs a one-second upward iTween punch
 * scaled by _shakePower.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
    public static CameraShake Instance;
    public float _shakePower = 1.0f;

    void Start()
    {
        Instance = this;
    }
    

    void Update()
    {
    }

    public void Punch()
    {
        iTween.PunchPosition(gameObject, Vector3.up * _shakePower, 1.0f);
    }
}

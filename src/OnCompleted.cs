/*
 * Receives iTween completion messages on tweened objects and forwards them to the
 * RightPivotChanger passed as the parameter, which must be of that type.
 */
using UnityEngine;

public class OnCompleted : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

    private void OnCompleteRunButtonHide(object vals)
    {
        RightPivotChanger changer = vals as RightPivotChanger;
        changer.OnCompleteRunButtonHide();
    }

    private void OnCompleteStomachWheelHide(object vals)
    {
        RightPivotChanger changer = vals as RightPivotChanger;
        changer.OnCompleteStomachWheelHide();
    }
}

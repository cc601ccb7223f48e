using UnityEngine;

public class SetDeactiveChildren : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Hides every child at Start, so they show only when activated later.
        NGUITools.SetActiveChildren(gameObject, false);
	}
}

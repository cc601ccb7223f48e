/*
 * Copies the inspector flag _useGUILayout into Unity's useGUILayout when the component starts.
 */
using UnityEngine;

public class GUILayerController : MonoBehaviour {

    public bool _useGUILayout = true;

	void Start () {
        useGUILayout = _useGUILayout;
	}
	

	void Update () {
	}
}

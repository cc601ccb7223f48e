using UnityEngine;

public class TweenRotationEnabler : MonoBehaviour
{
	
	public TweenRotation _tr;
	
	void Start ()
	{
	}
	
	void OnEnable ()
	{
		// Restarts the tween from its beginning each time the object is enabled.
		_tr.Reset ();
		_tr.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

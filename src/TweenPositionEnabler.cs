using UnityEngine;

public class TweenPositionEnabler : MonoBehaviour
{
	
	public TweenPosition _tp;
	
	void Start ()
	{
	}
	
	void OnEnable ()
	{
		// Restarts the tween from its beginning each time the object is enabled.
		_tp.Reset ();
		_tp.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

using UnityEngine;

public class TweenScaleEnabler : MonoBehaviour
{
	public TweenScale _ts;
	
	void Start ()
	{
	}
	
	void OnEnable ()
	{
		// Restarts the tween from its beginning each time the object is enabled.
		_ts.Reset ();
		_ts.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

using UnityEngine;

/// <summary>
/// Sets its own active state to _beActivated once _limitTime has elapsed.
/// </summary>
public class GameObjectActivator : MonoBehaviour {
	public bool	_beActivated = false;
	public float _limitTime = 1f;
	
	float _elapsedTime = 1f;
	
	// Use this for initialization
	void Start ()
	{
		_elapsedTime = _limitTime;
	}
	
	void OnEnable()
	{
		// Restarts the countdown each time the object is re-enabled.
		_elapsedTime = _limitTime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_elapsedTime -= Time.deltaTime;
		
		if( _elapsedTime <= 0 )
		{
            QuadelinUtil.SetActive(gameObject, _beActivated);
            
			// Adding the period back instead of resetting keeps any overshoot from the frame.
			_elapsedTime += _limitTime; 
		}
	}
}

/*
 * Once _start is set, advances the TimeEntity by one second for each second of frame time and
 * writes its text into the UILabel on this object.
 */
using UnityEngine;


[AddComponentMenu("Quadelin/Clock")]
public class Clock : MonoBehaviour {
	private const float LimitTime = 1.0F;
	
	private UILabel _timer;
	private TimeEntity _currentTime;
	public bool _start = false;
	private float _elapsedTime;
	public Clock ()
	{
	}
	
	public TimeEntity CurrentTime{
		get{
			return _currentTime;
		}
		set{
			_currentTime = value;
		}
	}
	
	void Start () {
		_timer = GetComponent<UILabel>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(_start){
			// Counts down from 0, so the first tick fires on the first running frame; adding 1
			// instead of resetting keeps the leftover fraction so ticks do not drift.
			_elapsedTime -= Time.deltaTime;
			if(_elapsedTime <= 0){
				_currentTime.AddOneSecond();
				_timer.text = _currentTime.ToString();	
				_elapsedTime++;
			}
		}		
	}
	
}

/*
 * Every LimitTime seconds (0.5 by default) shows the remaining limit time as a whole number, never
 * below zero.
 */
using UnityEngine;

public class LabelTimeUpdate : MonoBehaviour {
	
	public UILabel _timeLabel;

	GamePurchaseData 	data;
	int 				_time;

	float _elapsedTime = 0;
	public float LimitTime = 0.5f;
	// Use this for initialization
	void Start () 
	{
		// Overwrites any Inspector value with the UILabel on this object.
		_timeLabel = GetComponent<UILabel>();
		// The first refresh comes one interval after start.
		_elapsedTime = LimitTime;
		
		data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
	}
	
	// Update is called once per frame
	void Update () 
	{
		_elapsedTime -= Time.deltaTime;
		if( _elapsedTime <= 0 )
		{
			// Each value is truncated before subtracting: 60.9 and 12.4 give 60 - 12 = 48.
			_time = (int) PlayerEntity.Instance.MaxLimitTime - (int)PlayerEntity.Instance.CurrentLimitTime;
			
			if( _time < 0 )
			{
				_time = 0;
			}
			
			_timeLabel.text = string.Format( "{0}", _time );
			
			// Adding instead of resetting keeps the interval steady when a frame overshoots.
			_elapsedTime += LimitTime;
		}
	}
}

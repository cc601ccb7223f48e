using UnityEngine;

/// <summary>
/// Counts up the failed-result credit label by calling AddEarnCredits every half second until the
/// panel flags completion, then moves to Completed.
/// </summary>
public class ResultFailedRewardingState : ResultFailedStateBase
{
		
		const float LimitTime = 0.5f;
		
		float _lastTime;
		
		float _elapsedTime;
	
		float _deltaTime;
	
		float _currentTime;

		public ResultFailedRewardingState (ResultFailed resultFailed) :
			base (resultFailed)
		{
		}

		public override void Enter ()
		{
		
				_resultFailed._beCompletedRewarding = false;
		}

		public override void Exit ()
		{
				
				_resultFailed._beCompletedRewarding = false;
		}

		public override void Update ()
		{
	
				if (!_resultFailed._beCompletedRewarding) {
						
						// Unscaled real time keeps the count-up running even while Time.timeScale
						// is 0.
						_currentTime = Time.realtimeSinceStartup;
						_deltaTime = _currentTime - _lastTime;
						
						
						_elapsedTime -= _deltaTime;
			
						if (_elapsedTime <= 0.0f) {	
				
								_resultFailed.AddEarnCredits ();
								
								// Adding LimitTime instead of assigning it carries the overshoot:
								// with 0.1 s left and a 0.3 s frame, the next step comes 0.3 s
								// later.
								_elapsedTime += LimitTime;
						}

						_lastTime = _currentTime;

						return;
				}
		
				_resultFailed.ChangeState (ResultFailedState.Completed);
		}
}

/*
 * Success-result state that paints the star sprites and particles on entry and moves to Completed
 * on its first Update.
 */
using UnityEngine;

public class ResultSuccessRewardingState : ResultSuccessStateBase
{
		const float LimitTime = 0.5f;
		
		float _lastTime;
		
		float _elapsedTime;
	
		float _deltaTime;
	
		float _currentTime;

		public ResultSuccessRewardingState (ResultSuccess resultSuccess) : base (resultSuccess)
		{
		}

		public override void Enter ()
		{
				// Cleared on entry and exit so that a new run starts with rewarding not yet done.
				_resultSuccess._beCompletedRewarding = false;
			
				_resultSuccess.UpdateStarSprite ();
		}

		public override void Exit ()
		{
		
				_resultSuccess._beCompletedRewarding = false;
		}

		public override void Update ()
		{
				_resultSuccess.ChangeState (ResultSuccessStateConstants.Completed);
		}
}

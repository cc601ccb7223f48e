/*
 * First failed-result state: entering adds the run's credits to saved purchase data, and the first
 * Update moves on to Rewarding.
 */
using UnityEngine;

public class ResultFailedBeginState : ResultFailedStateBase
{
		public ResultFailedBeginState (ResultFailed resultFailed) :
			base (resultFailed)
		{
		}
		
		public override void Enter ()
		{
				GameDataInstance<GamePurchaseDataTask,GamePurchaseData>.Instance.AddCredits (PlayerEntity.Instance.Credits);
		}
		
		public override void Exit ()
		{
		}

		public override void Update ()
		{
				
				_resultFailed.ChangeState (ResultFailedState.Rewarding);
		}
}

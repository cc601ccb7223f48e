/*
 * Terminal failed-result state with no behaviour; the machine rests here after the credit count-up
 * finishes.
 */
using UnityEngine;

public class ResultFailedCompletedState : ResultFailedStateBase
{
		public ResultFailedCompletedState (ResultFailed resultFailed) :
			base (resultFailed)
		{
		}
		
		public override void Enter ()
		{
		}

		public override void Exit ()
		{
		}

		public override void Update ()
		{
		}
}

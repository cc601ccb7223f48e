/*
 * Terminal success-result state with no behaviour; the machine rests here once the stars are
 * painted.
 */
using UnityEngine;

public class ResultSuccessCompletedState : ResultSuccessStateBase
{
		public ResultSuccessCompletedState (ResultSuccess resultSuccess) : base (resultSuccess)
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

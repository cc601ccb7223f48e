/*
 * Opening HUD state that counts down five seconds of game time and then hands over to
 * FindToiletPaper.
 */
using UnityEngine;

public class GUIStartState : GUIStateBase
{
		private const float LimitTime = 5f;
	
		private float _elapsedTime;

		public GUIStartState(StageUIManager module) :
			base(module)
		{ 
			 
		}

		public override void Enter()
		{
			_elapsedTime = LimitTime;
		}

		public override void Exit()
		{
		
		}
		
		public override void Update()
		{
			// Uses scaled deltaTime, so the countdown halts whenever Time.timeScale is 0.
			_elapsedTime -= Time.deltaTime;
			
			if (_elapsedTime <= 0f) {
				_stageUIManager.ChangeState (SUIMStateConstants.FindToiletPaper);
				
				_elapsedTime += LimitTime;
				
				return;
			}
		}
}
